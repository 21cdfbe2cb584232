/*
 * Business operations on t_Admin accounts: insert, delete, query and update. Each override builds
 * a command through t_AdminObj.SingleObj from its properties and runs it on DataUnit during
 * RunBusiness. The insert first looks up the user name and refuses to add a second account with
 * the same name.
 */
using System;
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    //写入数据(如：登录 修改内容 添加信息)
    public class t_AdminADD : BusinessAdapter
    {
        private t_Admin mItems = new t_Admin();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_Admin Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
        protected override void OnExecute()
        {
            // Builds a filter on UserName alone, so the lookup matches an existing account with
            // that name whatever its other fields hold.
            t_AdminObj.FileterUserName fils = new t_AdminObj.FileterUserName();
            fils.UserName = Items.UserName;
            var Cmd = t_AdminObj.SingleObj.Query(fils);
            // A non-null scalar means the lookup returned a row; for example, adding a name that
            // is already stored throws here and the insert below never runs. The lookup and the
            // insert are two separate commands and share a transaction only when RunBusiness(true)
            // is used.
            if (DataUnit.ExecuteScalar(Cmd) != null)
                throw new Exception("该管理员账号已存在！");

            var mSqlCmd = t_AdminObj.SingleObj.Add(Items);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //删除数据
    public class t_AdminDel : BusinessAdapter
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
            // The rows removed are whatever Filter selects; set Filter before RunBusiness.
            var mSqlCmd = t_AdminObj.SingleObj.Delete(Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //数据查询 获取数据
    public class t_AdminQuery : BusinessQuery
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
            var mSqlCmd = t_AdminObj.SingleObj.Query(Filter);
            // The DataSet is available in Items only after RunBusiness returns without error.
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
    //写入数据(如：登录 修改内容 添加信息)
    public class t_AdminUpdate : BusinessAdapter
    {
        private t_Admin mItems = new t_Admin();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_Admin Items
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
        private string m_type;
        public string _type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        protected override void OnExecute()
        {
            // Takes _type as well as Items and Filter; the value is passed on without checks here.
            var mSqlCmd = t_AdminObj.SingleObj.Update(Items, _type, Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
}
