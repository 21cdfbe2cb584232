using System.Data;

namespace RALVIBEX.Bll.Base
{
    /// <summary>
    /// 数据查询业务 BLL
    /// </summary>
    public class BusinessQuery : BusinessAdapter
    {
        /// <summary>
        /// Null until a derived query's OnExecute assigns the DataSet it read.
        /// </summary>
        private DataSet mItems;
        /// <summary>
        /// 数据集
        /// </summary>
        public DataSet Items
        {
            set { mItems = value; }
            get { return mItems; }
        }
    }
}
