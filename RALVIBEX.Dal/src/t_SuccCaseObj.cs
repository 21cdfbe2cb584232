/*
 * Builds parameterized commands for the SuccCase table but never runs them. Each method gets a
 * command from Driver, sets its text from a fixed template and adds parameters. Query, Delete and
 * Update then hand it, with an IFilter such as FileterSn, to AddCommandFilter for the condition.
 * Add and Update bind the same six columns, customer through X_FileUrl, in one order. SingleObj
 * hands out one shared instance.
 */
using System;
using System.Data;
using System.Data.Common;
using RALVIBEX.Dal.Base;
using RALVIBEX.Entitys;
namespace RALVIBEX.Dal
{
    public class t_SuccCaseObj : CommonBase
    {
        /// <summary>
        /// Set on the first read of SingleObj; later reads return the same object.
        /// </summary>
        private static t_SuccCaseObj mSingleObj = null;
        public t_SuccCaseObj() {}
        public static t_SuccCaseObj SingleObj
        {
            get
            {
                if (mSingleObj==null)
                    mSingleObj = new t_SuccCaseObj();
                return mSingleObj;
            }
        }
				
		#region 常量

        private const string SQL_SELECT = "SELECT * FROM SuccCase";
        private const string SQL_DELETE = "DELETE FROM SuccCase";
        private const string SQL_ADD = "INSERT INTO SuccCase({0},{1},{2},{3},{4},{5}) VALUES(@{0},@{1},@{2},@{3},@{4},@{5})";
        private const string SQL_UPDATE = "UPDATE SuccCase SET {0}=@{0},{1}=@{1},{2}=@{2},{3}=@{3},{4}=@{4},{5}=@{5}";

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
                // Yields Sn=@Sn; the value itself stays out of the SQL text and is sent only as
                // the @Sn parameter.
                string fmt = "{0}=@{0}";
                return string.Format(fmt, "Sn", this.Sn);
            }

            public override IDataParameter[] GetParamenters()
            {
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
        public IDbCommand Add(t_SuccCase pEntitys)
		{
			IDbCommand cmd = Driver.Command;

			// These names become the @-placeholders in the text and must pair one for one with the
			// parameter names added below.
			cmd.CommandText = string.Format(SQL_ADD,
            "customer","tools","url","author","FileUrl","X_FileUrl");
            cmd.Parameters.Add(Driver.GetParameter("@customer", pEntitys.customer));
            cmd.Parameters.Add(Driver.GetParameter("@tools", pEntitys.tools));
            cmd.Parameters.Add(Driver.GetParameter("@url", pEntitys.url));
            cmd.Parameters.Add(Driver.GetParameter("@author", pEntitys.author));
            cmd.Parameters.Add(Driver.GetParameter("@FileUrl", pEntitys.FileUrl));
            cmd.Parameters.Add(Driver.GetParameter("@X_FileUrl", pEntitys.X_FileUrl));
            return (cmd);
        }

        /// <summary>
        /// 根据指定条件返回Update命令
        /// </summary>
        public IDbCommand Update(t_SuccCase pEntitys, IFilter filter)
        {
            IDbCommand cmd = Driver.Command;
            // Overwrites all six columns in the rows the filter selects, writing whatever the
            // entity holds for each field.
            cmd.CommandText = string.Format(SQL_UPDATE,
           "customer", "tools", "url", "author", "FileUrl", "X_FileUrl");
            cmd.Parameters.Add(Driver.GetParameter("@customer", pEntitys.customer));
            cmd.Parameters.Add(Driver.GetParameter("@tools", pEntitys.tools));
            cmd.Parameters.Add(Driver.GetParameter("@url", pEntitys.url));
            cmd.Parameters.Add(Driver.GetParameter("@author", pEntitys.author));
            cmd.Parameters.Add(Driver.GetParameter("@FileUrl", pEntitys.FileUrl));
            cmd.Parameters.Add(Driver.GetParameter("@X_FileUrl", pEntitys.X_FileUrl));
            AddCommandFilter(cmd, filter);
            return (cmd);
        }
		#endregion
     }
}
