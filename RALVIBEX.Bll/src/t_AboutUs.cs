/*
 * Write and read operations for t_AboutUs rows. Each override asks t_AboutUsObj.SingleObj for a
 * command built from its own properties and runs it on the inherited DataUnit inside RunBusiness.
 * Callers therefore set Items, _type or Filter first, call RunBusiness, and read any query result
 * afterwards.
 */
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    //写入数据(如：登录 修改内容 添加信息)
    public class t_AboutUsADD : BusinessAdapter
    {
        /// <summary>
        /// Starts as an empty entity, so Add gets a non-null object unless a caller assigns null.
        /// </summary>
        private t_AboutUs mItems = new t_AboutUs();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_AboutUs Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
        /// <summary>
        /// Passed unchanged to the command builder together with Items; this class does not check
        /// its value.
        /// </summary>
        private string m_type;
        public string _type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        protected override void OnExecute()
        {
            // The command is built and executed inside RunBusiness, so the open session and any
            // transaction cover it.
            var mSqlCmd = t_AboutUsObj.SingleObj.Add(Items, _type);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //数据查询 获取数据
    public class t_AboutUsQuery : BusinessQuery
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
            var mSqlCmd = t_AboutUsObj.SingleObj.Query(Filter);
            // Items stays at its previous value if the query throws, because the assignment is
            // only reached on success.
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
    //写入数据(如：登录 修改内容 添加信息)
    public class t_AboutUsUpdate : BusinessAdapter
    {
        private t_AboutUs mItems = new t_AboutUs();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_AboutUs Items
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
            // Unlike the insert, the update also needs Filter to pick which rows receive Items.
            var mSqlCmd = t_AboutUsObj.SingleObj.Update(Items, _type, Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
}
