/*
 * Operations on t_Info rows: insert, delete, two queries and two updates. Every override builds
 * its command through t_InfoObj.SingleObj and runs it on DataUnit inside RunBusiness. The queries
 * differ only in calling Query or QueryView with the same Filter, and the updates differ only in
 * calling Update or UpdateClick with the same Items and Filter. Callers choose the class, set its
 * inputs, run it, and read Items on the query classes afterwards.
 */
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    //写入数据(如：登录 修改内容 添加信息)
    public class t_InfoADD : BusinessAdapter
    {
        /// <summary>
        /// Starts as an empty entity, so Add never receives null unless a caller assigns it.
        /// </summary>
        private t_Info mItems = new t_Info();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_Info Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
        protected override void OnExecute()
        {
            var mSqlCmd = t_InfoObj.SingleObj.Add(Items);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //删除数据
    public class t_InfoDel : BusinessAdapter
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
            // Deletes the rows selected by Filter, which must be set before RunBusiness.
            var mSqlCmd = t_InfoObj.SingleObj.Delete(Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //数据查询 获取数据
    public class t_InfoQuery : BusinessQuery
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
            var mSqlCmd = t_InfoObj.SingleObj.Query(Filter);
            // Items receives the DataSet from Query only after a successful run.
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
    //数据查询 获取数据视图
    public class t_InfoQueryView : BusinessQuery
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
            // Same Filter and result handling as t_InfoQuery, but the command comes from QueryView
            // instead of Query.
            var mSqlCmd = t_InfoObj.SingleObj.QueryView(Filter);
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
    //写入数据(如：登录 修改内容 添加信息)
    public class t_InfoUpdate : BusinessAdapter
    {
        private t_Info mItems = new t_Info();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_Info Items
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
            // Applies Items to the rows that Filter selects.
            var mSqlCmd = t_InfoObj.SingleObj.Update(Items, Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
    //写入数据(如：登录 修改内容 添加信息)
    public class t_InfoUpdateClick : BusinessAdapter
    {
        private t_Info mItems = new t_Info();
        /// <summary>
        /// 实例化
        /// </summary>

        public t_Info Items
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

            // Uses the same inputs as t_InfoUpdate, but builds the command with UpdateClick
            // instead of Update.
            var mSqlCmd = t_InfoObj.SingleObj.UpdateClick(Items, Filter);
            DataUnit.ExecuteNonQuery(mSqlCmd);
            base.OnExecute();
        }

    }
}
