/*
 * Builds commands over the Demand table: filtered select and delete, an insert of six columns, and
 * an update that changes only the states column. Filters match on Sn or on username. Each method
 * takes a command from the shared driver, sets its text and parameters, and hands filtering to the
 * base class before returning the command to the caller. SingleObj gives one lazily created
 * instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALVIBEX.Dal.Base;



namespace RALVIBEX.Dal
{
	///<summary>
	///this is a defrent Class named t_DemandObj.
	///<summary>
	public class t_DemandObj:CommonBase
	{
		#region "SQL语句"
		private const string SQL_SELECT = "SELECT * FROM Demand";
		private const string SQL_DELETE = "DELETE FROM Demand";
		private const string SQL_ADD = "INSERT INTO Demand({0},{1},{2},{3},{4},{5}) VALUES(@{0},@{1},@{2},@{3},@{4},@{5})";
		private const string SQL_UPDATE = "update Demand SET {0}=@{0}";
		#endregion

		#region "构造函数，数据库"
		public t_DemandObj()
		{
		}

		//##单件模式
		private static t_DemandObj mSingleObj = null;
		public static t_DemandObj SingleObj
		{
			get
			{
				if(mSingleObj==null)
					mSingleObj = new t_DemandObj();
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
				// Unlike the Admin and Config filters, this one matches the Sn column, giving
				// Sn=@Sn.
				return string.Format(strFilter,"Sn",Sn);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@Sn",Sn);
				return new IDataParameter[]{param};
			}
		}
		//##按account过滤
		[Serializable]
		public class Fileterusername : FilterAdapter
		{
			private string musername;
			public string username
			{
				get{return musername;}
				set{musername = value;}
			}
			public override string GetFilter()
			{
				// The leading space produces a double space after where, which SQL ignores.
				string strFilter = " {0}=@{0}";
				return string.Format(strFilter,"username",username);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@username",username);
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
			// A null filter deletes every Demand row.
			cmd.CommandText = SQL_DELETE;
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		//##添加
		public IDbCommand Add(RALVIBEX.Entitys.t_Demand pEntitys)
		{
			IDbCommand cmd = Driver.Command;
			// Slot 5 is states, so the text ends ...,states) VALUES(...,@states).
			cmd.CommandText = string.Format(SQL_ADD,"username",
"email",
"phone",
"content",
"ip",
"states");
			cmd.Parameters.Add(Driver.GetParameter("@username",pEntitys.username));
cmd.Parameters.Add(Driver.GetParameter("@email",pEntitys.email));
cmd.Parameters.Add(Driver.GetParameter("@phone",pEntitys.phone));
cmd.Parameters.Add(Driver.GetParameter("@content",pEntitys.content));
cmd.Parameters.Add(Driver.GetParameter("@ip",pEntitys.ip));
cmd.Parameters.Add(Driver.GetParameter("@states",pEntitys.states));

			return cmd;
		}
		//##修改-1
		public IDbCommand Update(RALVIBEX.Entitys.t_Demand pEntitys,IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// Only states is written; e.g. with a FileterSn whose Sn is set, the text is update
			// Demand SET states=@states where Sn=@Sn.
			cmd.CommandText = string.Format(SQL_UPDATE,"states");
			cmd.Parameters.Add(Driver.GetParameter("@states",pEntitys.states));
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		#endregion
	}
}
