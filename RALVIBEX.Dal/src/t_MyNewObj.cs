/*
 * Builds commands over the MyNew table: filtered select and delete, an insert of times and
 * Content, and an update of those same two columns. Filters match on the Sn column, and the base
 * class appends the where clause and its parameter for Query, Delete and Update. Commands come
 * from the shared driver and are returned to the caller; SingleObj gives one lazily created
 * instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALVIBEX.Dal.Base;



namespace RALVIBEX.Dal
{
	///<summary>
	///this is a defrent Class named t_MyNewObj.
	///<summary>
	public class t_MyNewObj:CommonBase
	{
		#region "SQL语句"
		private const string SQL_SELECT = "SELECT * FROM MyNew";
		private const string SQL_DELETE = "DELETE FROM MyNew";
		private const string SQL_ADD = "INSERT INTO MyNew({0},{1}) VALUES(@{0},@{1})";
		private const string SQL_UPDATE = "UPDATE MyNew SET {0}=@{0},{1}=@{1}";
		#endregion

		#region "构造函数，数据库"
		public t_MyNewObj()
		{
		}

		//##单件模式
		private static t_MyNewObj mSingleObj = null;
		public static t_MyNewObj SingleObj
		{
			get
			{
				if(mSingleObj==null)
					mSingleObj = new t_MyNewObj();
				return mSingleObj;
			}
		}
		#endregion

		#region "过滤器"
		//##按ID过滤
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
				// Yields Sn=@Sn, which the @Sn parameter below matches.
				return string.Format(strFilter,"Sn",Sn);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@Sn",Sn);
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
			cmd.CommandText = SQL_DELETE;
			// A null filter removes every MyNew row.
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		//##添加
		public IDbCommand Add(RALVIBEX.Entitys.t_MyNew pEntitys)
		{
			IDbCommand cmd = Driver.Command;
			cmd.CommandText = string.Format(SQL_ADD,"times",
"Content");
			cmd.Parameters.Add(Driver.GetParameter("@times",pEntitys.times));
cmd.Parameters.Add(Driver.GetParameter("@Content",pEntitys.Content));

			return cmd;
		}
		//##修改-1
		public IDbCommand Update(RALVIBEX.Entitys.t_MyNew pEntitys,IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// Writes both columns; e.g. with an Sn filter the text is UPDATE MyNew SET
			// times=@times,Content=@Content where Sn=@Sn.
			cmd.CommandText = string.Format(SQL_UPDATE,"times",
"Content");
			cmd.Parameters.Add(Driver.GetParameter("@times",pEntitys.times));
cmd.Parameters.Add(Driver.GetParameter("@Content",pEntitys.Content));
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		#endregion
	}
}
