/*
 * Builds parameterized commands for the AboutUs table and returns them unexecuted: a select with
 * an optional filter, and an insert and an update that each write only the one text column picked
 * by a type string. Callers reach the shared instance through SingleObj, and the class keeps no
 * state besides that instance. FileterSn supplies the ID condition and its matching parameter,
 * which Query and Update pass to AddCommandFilter after the base text is set.
 */
using System;
using System.Data;
using System.Data.Common;
using RALVIBEX.Dal.Base;
using RALVIBEX.Entitys;
namespace RALVIBEX.Dal
{
    /// <summary>
    /// Builds commands for the AboutUs table. Each Add or Update call touches one of the Content,
    /// Contact or Pay columns, chosen by a type string.
    /// </summary>
    public class t_AboutUsObj : CommonBase
    {
        /// <summary>
        /// Holds the instance that SingleObj hands out, and stays null until the first read.
        /// </summary>
        private static t_AboutUsObj mSingleObj = null;
        /// <summary>
        /// Public, so callers can still create separate instances beside the shared one.
        /// </summary>
        public t_AboutUsObj() {}
        /// <summary>
        /// The first read creates the shared instance, and later reads return that same object.
        /// </summary>
        public static t_AboutUsObj SingleObj
        {
            get
            {
                if (mSingleObj==null)
                    mSingleObj = new t_AboutUsObj();
                return mSingleObj;
            }
        }
				
		#region 常量

        /// <summary>
        /// Has no WHERE clause, so the filter passed to Query is the only way to limit the rows.
        /// </summary>
        private const string SQL_SELECT = "SELECT * FROM AboutUs";
        private const string SQL_ADD = "INSERT INTO AboutUs({0}) VALUES(@{0})";
        private const string SQL_UPDATE = "UPDATE AboutUs SET {1}=@{1}";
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
                // Yields "ID=@ID". Sn is an extra format argument that the text does not use, so
                // the value reaches the command only through the parameter.
                string fmt = "{0}=@{0}";
                return string.Format(fmt, "ID", this.Sn);
            }

            public override IDataParameter[] GetParamenters()
            {
                // Must keep the name "@ID" that GetFilter writes.
                IDataParameter P1 = Driver.GetParameter("@ID", this.Sn);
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
			// Each call builds its own command, so commands from separate calls share no text or
			// parameters.
			IDbCommand cmd = Driver.Command;
			cmd.CommandText = SQL_SELECT;
			AddCommandFilter(cmd, filter);
			return cmd;
        }

        /// <summary>
        /// 根据指定条件返回Insert命令
        /// </summary>
        public IDbCommand Add(t_AboutUs pEntitys,string _type)
		{
			IDbCommand cmd = Driver.Command;

			// Matching is case-sensitive. For any other _type, no case sets the text and no
			// parameter is added.
			switch (_type)
            {
                case "content":
                    cmd.CommandText = string.Format(SQL_ADD,
                        "Content");
                    // The parameter name must match the @Content placeholder that the format step
                    // wrote into the text.
                    cmd.Parameters.Add(Driver.GetParameter("@Content", pEntitys.Content));
                    break;
                case "contact":
                    cmd.CommandText = string.Format(SQL_ADD,
                        "Contact");
                    cmd.Parameters.Add(Driver.GetParameter("@Contact", pEntitys.Contact));
                    break;
                case "pay":
                    cmd.CommandText = string.Format(SQL_ADD,
                        "Pay");
                    cmd.Parameters.Add(Driver.GetParameter("@Pay", pEntitys.Pay));
                    break;
            }
            return (cmd);
        }

        /// <summary>
        /// 根据指定条件返回Update命令
        /// </summary>
        public IDbCommand Update(t_AboutUs pEntitys, string _type, IFilter filter)
        {
            IDbCommand cmd = Driver.Command;
            // Matching is case-sensitive, as in Add, with the same three type strings.
            switch (_type)
            {
                case "content":
                    // Gives UPDATE AboutUs SET Content=@Content. The "ID" argument fills the
                    // unused {0}.
                    cmd.CommandText = string.Format(SQL_UPDATE,
                        "ID", "Content");
                    cmd.Parameters.Add(Driver.GetParameter("@Content", pEntitys.Content));
                    break;
                case "contact":
                    cmd.CommandText = string.Format(SQL_UPDATE,
                        "ID", "Contact");
                    cmd.Parameters.Add(Driver.GetParameter("@Contact", pEntitys.Contact));
                    break;
                case "pay":
                    cmd.CommandText = string.Format(SQL_UPDATE,
                        "ID", "Pay");
                    cmd.Parameters.Add(Driver.GetParameter("@Pay", pEntitys.Pay));
                    break;
                
            }
            // Filter parameters come after the one SET parameter. FileterSn adds @ID, which
            // differs from @Content, @Contact and @Pay, so the names do not clash.
            AddCommandFilter(cmd, filter);
            return (cmd);
        }
		#endregion
     }
}
