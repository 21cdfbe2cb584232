/*
 * Insert, delete and query operations for t_GuestLog rows; no update is provided. Each override
 * builds a command through t_GuestLogObj.SingleObj from its Items or Filter and runs it on
 * DataUnit within RunBusiness, so inputs are set first and query results are read from Items
 * afterwards.
 */
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    //写入数据(如：登录 修改内容 添加信息)
    public class t_GuestLogADD : BusinessAdapter
    {
        /// <summary>
        /// Defaults to an empty entity so Add receives a non-null object unless replaced.
        /// </summary>
        private t_GuestLog mItems = new t_GuestLog();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_GuestLog Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
        protected override void OnExecute()
        {
            var mSqlCmd = t_GuestLogObj.SingleObj.Add(Items);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //删除数据
    public class t_GuestLogDel : BusinessAdapter
    {
        private IFilter mFilter;
        /// <summary>
        /// 任意实现IFilter 的条件组合
        /// </summary>

        public IFilter Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }
        protected override void OnExecute()
        {
            // Removes the rows Filter selects; assign Filter before RunBusiness.
            var mSqlCmd = t_GuestLogObj.SingleObj.Delete(Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //数据查询 获取数据
    public class t_GuestLogQuery : BusinessQuery
    {
        private IFilter mFilter;
        /// <summary>
        /// 任意实现IFilter 的条件组合
        /// </summary>

        public IFilter Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }
        protected override void OnExecute()
        {
            var mSqlCmd = t_GuestLogObj.SingleObj.Query(Filter);
            // The DataSet replaces Items only when the query completes without an exception.
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
}
