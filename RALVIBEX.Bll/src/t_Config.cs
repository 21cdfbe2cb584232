/*
 * Write and read operations for t_Config rows: insert, query and update. Each override turns its
 * properties into a command through t_ConfigObj.SingleObj and runs it on DataUnit inside
 * RunBusiness, so inputs must be set before that call.
 */
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    //写入数据(如：登录 修改内容 添加信息)
    public class t_ConfigADD : BusinessAdapter
    {
        /// <summary>
        /// Defaults to an empty entity so Add receives a non-null object unless replaced with null.
        /// </summary>
        private t_Config mItems = new t_Config();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_Config Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
        protected override void OnExecute()
        {
            var mSqlCmd = t_ConfigObj.SingleObj.Add(Items);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //数据查询 获取数据
    public class t_ConfigQuery : BusinessQuery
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
            var mSqlCmd = t_ConfigObj.SingleObj.Query(Filter);
            // The result replaces Items only when the query succeeds.
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
    //写入数据(如：登录 修改内容 添加信息)
    public class t_ConfigUpdate : BusinessAdapter
    {
        private t_Config mItems = new t_Config();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_Config Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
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
            // The update uses only Items and Filter; it takes no type argument, unlike the
            // t_AboutUs and t_Admin updates.
            var mSqlCmd = t_ConfigObj.SingleObj.Update(Items, Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
}
