/*
 * Builds select commands over the Sources table, optionally narrowed by a SourceID filter whose
 * value is bound as the @SourceID parameter. The base class appends the where clause, and
 * SingleObj gives one lazily created instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALVIBEX.Dal.Base;



namespace RALVIBEX.Dal
{
	///<summary>
	///this is a defrent Class named t_SourcesObj.
	///<summary>
	public class t_SourcesObj:CommonBase
	{
		#region "SQL语句"
		private const string SQL_SELECT = "SELECT * FROM Sources";
		#endregion

		#region "构造函数，数据库"
		public t_SourcesObj()
		{
		}

		//##单件模式
		private static t_SourcesObj mSingleObj = null;
		public static t_SourcesObj SingleObj
		{
			get
			{
				if(mSingleObj==null)
					mSingleObj = new t_SourcesObj();
				return mSingleObj;
			}
		}
		#endregion

		#region "过滤器"
		//##按sourceid过滤
		[Serializable]
		public class FileterSourceID : FilterAdapter
		{
			private string mSourceID;
			public string SourceID
			{
				get{return mSourceID;}
				set{mSourceID = value;}
			}
			public override string GetFilter()
			{
				string strFilter = "{0}=@{0}";
				return string.Format(strFilter,"SourceID",SourceID);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@SourceID",SourceID);
				return new IDataParameter[]{param};
			}
		}
		#endregion

		#region "数据库-Q"
		//##查询
		public IDbCommand Query(IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// Without a filter the command reads all rows with SELECT * FROM Sources; with one it
			// becomes SELECT * FROM Sources where SourceID=@SourceID.
			cmd.CommandText = SQL_SELECT;
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		#endregion
	}
}
