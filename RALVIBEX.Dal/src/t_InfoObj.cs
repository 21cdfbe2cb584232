/*
 * Builds parameterized commands for the Info table and the view_Info view but never runs them.
 * Each method takes a command from Driver, sets its text from a fixed template and adds
 * parameters. The select, delete and both update methods then pass the command and an IFilter,
 * such as FileterSn, to AddCommandFilter to attach the condition. Add and Update bind the same
 * five columns in the same order, while UpdateClick binds only Click. SingleObj gives one shared
 * instance.
 */
using System;
using System.Data;
using System.Data.Common;
using RALVIBEX.Dal.Base;
using RALVIBEX.Entitys;
namespace RALVIBEX.Dal
{
    public class t_InfoObj : CommonBase
    {
        /// <summary>
        /// Created on the first read of SingleObj and reused by later reads; the public constructor
        /// still allows separate instances.
        /// </summary>
        private static t_InfoObj mSingleObj = null;
        public t_InfoObj() {}
        public static t_InfoObj SingleObj
        {
            get
            {
                if (mSingleObj==null)
                    mSingleObj = new t_InfoObj();
                return mSingleObj;
            }
        }
				
		#region 常量

        private const string SQL_SELECT = "SELECT * FROM Info";
        /// <summary>
        /// QueryView differs from Query only by reading view_Info instead of Info, and both take
        /// the same filters.
        /// </summary>
        private const string SQL_SELECT_VIEW = "SELECT * FROM view_Info";
        private const string SQL_DELETE = "DELETE FROM Info";
        private const string SQL_ADD = "INSERT INTO Info({0},{1},{2},{3},{4}) VALUES(@{0},@{1},@{2},@{3},@{4})";
        /// <summary>
        /// Sets all five columns at once, so Update writes every field of the entity over the
        /// stored values, not just the ones the caller changed.
        /// </summary>
        private const string SQL_UPDATE = "UPDATE Info SET {0}=@{0},{1}=@{1},{2}=@{2},{3}=@{3},{4}=@{4}";
        /// <summary>
        /// Adds the given Click to the stored count in the statement itself, so visits at the same
        /// time each count, and leaves Content, Source, Times and Title as they are.
        /// </summary>
        private const string SQL_UPDATE_CLICK = "UPDATE Info SET {0}={0}+@{0}";

        #endregion
		
		#region 过滤类
		
        [Serializable]
        public class FileterSn : FilterAdapter
        {
            private string mSn;
            public string Sn 
            {
                set { mSn = value; }
                get { return mSn;}
            }

            public override string GetFilter()
            {
                string fmt = "{0}=@{0}";
                return string.Format(fmt, "Sn", this.Sn);
            }

            public override IDataParameter[] GetParamenters()
            {
                // This name must match the @Sn placeholder from GetFilter for the condition to
                // bind its value.
                IDataParameter P1 = Driver.GetParameter("@Sn", this.Sn);
                return new IDataParameter[]{P1};
            }
        }

		#endregion
		
		#region SQL操作函数
		
        /// <summary>
        /// 根据指定条件返回Query命令
        /// </summary>
        /// <param name="filter">任意实现IFilter类</param>
        public IDbCommand Query(IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			cmd.CommandText = SQL_SELECT;
			AddCommandFilter(cmd, filter);
			return cmd;
        }
        /// <summary>
        /// 根据指定条件返回Query命令
        /// </summary>
        /// <param name="filter">任意实现IFilter类</param>
        public IDbCommand QueryView(IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			cmd.CommandText = SQL_SELECT_VIEW;
			AddCommandFilter(cmd, filter);
			return cmd;
        }


        /// <param name="filter">任意实现IFilter类</param>
        public IDbCommand Delete(IFilter filter)
        {
            IDbCommand cmd = Driver.Command;
            cmd.CommandText = SQL_DELETE;
            AddCommandFilter(cmd, filter);
            return cmd;
        }

        /// <summary>
        /// 根据指定条件返回Insert命令
        /// </summary>
        public IDbCommand Add(t_Info pEntitys)
		{
			IDbCommand cmd = Driver.Command;

			cmd.CommandText = string.Format(SQL_ADD,
            "Click","Content","Source","Times","Title");
            cmd.Parameters.Add(Driver.GetParameter("@Click", pEntitys.Click));
            cmd.Parameters.Add(Driver.GetParameter("@Content", pEntitys.Content));
            cmd.Parameters.Add(Driver.GetParameter("@Source", pEntitys.Source));
            cmd.Parameters.Add(Driver.GetParameter("@Times", pEntitys.Times));
            cmd.Parameters.Add(Driver.GetParameter("@Title", pEntitys.Title));
            return (cmd);
        }

        /// <summary>
        /// 根据指定条件返回Update命令
        /// </summary>
        public IDbCommand Update(t_Info pEntitys, IFilter filter)
        {
            IDbCommand cmd = Driver.Command;
            cmd.CommandText = string.Format(SQL_UPDATE,
           "Click", "Content", "Source", "Times", "Title");
            cmd.Parameters.Add(Driver.GetParameter("@Click", pEntitys.Click));
            cmd.Parameters.Add(Driver.GetParameter("@Content", pEntitys.Content));
            cmd.Parameters.Add(Driver.GetParameter("@Source", pEntitys.Source));
            cmd.Parameters.Add(Driver.GetParameter("@Times", pEntitys.Times));
            cmd.Parameters.Add(Driver.GetParameter("@Title", pEntitys.Title));
            AddCommandFilter(cmd, filter);
            return (cmd);
        }
        /// <summary>
        /// 根据指定条件返回Update命令
        /// </summary>
        public IDbCommand UpdateClick(t_Info pEntitys, IFilter filter)
        {
            IDbCommand cmd = Driver.Command;
            // With Click set to 1 the text becomes UPDATE Info SET Click=Click+@Click, so a stored
            // count of 41 becomes 42.
            cmd.CommandText = string.Format(SQL_UPDATE_CLICK,
           "Click");
            cmd.Parameters.Add(Driver.GetParameter("@Click", pEntitys.Click));
            // Only the filter's condition picks the article, and without it every row's Click grows
            // by this value.
            AddCommandFilter(cmd, filter);
            return (cmd);
        }
		#endregion
     }
}
