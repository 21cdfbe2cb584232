/*
 * Insert, delete, query and update operations for t_SuccCase rows. Each override builds a command
 * through t_SuccCaseObj.SingleObj from its Items or Filter and runs it on the inherited DataUnit
 * inside RunBusiness, which opens the session, optionally starts a transaction and closes the
 * session afterwards. Set the inputs first; read the query's Items after the run.
 */
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    //写入数据(如：登录 修改内容 添加信息)
    public class t_SuccCaseADD : BusinessAdapter
    {
        /// <summary>
        /// Starts as an empty entity, so Add receives a non-null object unless a caller assigns
        /// null.
        /// </summary>
        private t_SuccCase mItems = new t_SuccCase();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_SuccCase Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
        protected override void OnExecute()
        {
            var mSqlCmd = t_SuccCaseObj.SingleObj.Add(Items);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //删除数据
    public class t_SuccCaseDel : BusinessAdapter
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
            // Deletes whatever rows Filter selects; set it before RunBusiness.
            var mSqlCmd = t_SuccCaseObj.SingleObj.Delete(Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //数据查询 获取数据
    public class t_SuccCaseQuery : BusinessQuery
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
            var mSqlCmd = t_SuccCaseObj.SingleObj.Query(Filter);
            // The DataSet lands in Items only once the query has run without error.
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
    //写入数据(如：登录 修改内容 添加信息)
    public class t_SuccCaseUpdate : BusinessAdapter
    {
        private t_SuccCase mItems = new t_SuccCase();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_SuccCase Items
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
            // Writes Items to the rows chosen by Filter; both must be set before RunBusiness.
            var mSqlCmd = t_SuccCaseObj.SingleObj.Update(Items, Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
}
