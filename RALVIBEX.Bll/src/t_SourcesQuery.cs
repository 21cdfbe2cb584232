/*
 * Reads t_Sources rows: the command comes from t_SourcesObj.SingleObj.Query with the caller's
 * Filter, and after RunBusiness the resulting DataSet is in Items.
 */
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    //数据查询 获取数据
    public class t_SourcesQuery : BusinessQuery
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
            var mSqlCmd = t_SourcesObj.SingleObj.Query(Filter);
            Items = DataUnit.ExecuteDataSet(mSqlCmd);
            base.OnExecute();
        }

    }
}
