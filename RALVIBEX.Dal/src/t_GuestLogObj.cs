/*
 * Builds commands over the GuestLog table: filtered select and delete, and an insert of eight
 * columns including LogID. The one filter matches LogID, though its property is named Sn. Each
 * method gets a command from the shared driver, fills in its text and parameters, and lets the
 * base class append any where clause. There is no update method. SingleObj hands out one lazily
 * created instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALVIBEX.Dal.Base;



namespace RALVIBEX.Dal
{
	///<summary>
	///this is a defrent Class named t_GuestLogObj.
	///<summary>
	public class t_GuestLogObj:CommonBase
	{
		#region "SQL语句"
		private const string SQL_SELECT = "SELECT * FROM GuestLog";
		private const string SQL_DELETE = "DELETE FROM GuestLog";
		private const string SQL_ADD = "INSERT INTO GuestLog({0},{1},{2},{3},{4},{5},{6},{7}) VALUES(@{0},@{1},@{2},@{3},@{4},@{5},@{6},@{7})";
		#endregion

		#region "构造函数，数据库"
		public t_GuestLogObj()
		{
		}

		//##单件模式
		private static t_GuestLogObj mSingleObj = null;
		public static t_GuestLogObj SingleObj
		{
			get
			{
				if(mSingleObj==null)
					mSingleObj = new t_GuestLogObj();
				return mSingleObj;
			}
		}
		#endregion

		#region "过滤器"
		//##按id过滤
		[Serializable]
		public class FileterSn : FilterAdapter
		{
			private string mSn;
			public string Sn
			{
				get{return mSn;}
				set{mSn = value;}
			}
			public override string GetFilter()
			{
				string strFilter = "{0}=@{0}";
				// Produces LogID=@LogID; the Sn value is bound under @LogID below.
				return string.Format(strFilter,"LogID",Sn);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@LogID",Sn);
				return new IDataParameter[]{param};
			}
		}
		#endregion

		#region "数据库-Q"
		//##查询
		public IDbCommand Query(IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			cmd.CommandText = SQL_SELECT;
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		//##删除
		public IDbCommand Delete(IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// With no filter, the delete clears the whole GuestLog table.
			cmd.CommandText = SQL_DELETE;
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		//##添加
		public IDbCommand Add(RALVIBEX.Entitys.t_GuestLog pEntitys)
		{
			IDbCommand cmd = Driver.Command;
			// LogID is written explicitly from the entity, along with the other seven columns.
			cmd.CommandText = string.Format(SQL_ADD,"BrowserType",
"LogID",
"LogTime",
"Remarks",
"ScriptPage",
"SystemType",
"UserIP",
"UserMac");
			cmd.Parameters.Add(Driver.GetParameter("@BrowserType",pEntitys.BrowserType));
cmd.Parameters.Add(Driver.GetParameter("@LogID",pEntitys.LogID));
cmd.Parameters.Add(Driver.GetParameter("@LogTime",pEntitys.LogTime));
cmd.Parameters.Add(Driver.GetParameter("@Remarks",pEntitys.Remarks));
cmd.Parameters.Add(Driver.GetParameter("@ScriptPage",pEntitys.ScriptPage));
cmd.Parameters.Add(Driver.GetParameter("@SystemType",pEntitys.SystemType));
cmd.Parameters.Add(Driver.GetParameter("@UserIP",pEntitys.UserIP));
cmd.Parameters.Add(Driver.GetParameter("@UserMac",pEntitys.UserMac));

			return cmd;
		}

		#endregion
	}
}
