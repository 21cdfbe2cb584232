/*
 * Builds commands over the Config table: a filtered select, an insert of thirteen columns, and an
 * update of the same thirteen columns. Add and Update fill one shared column list into their
 * templates and bind one parameter per column from the entity, in matching order. Only Query and
 * Update accept a filter, which the base class turns into a where clause. SingleObj gives one
 * instance, created on first use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALVIBEX.Dal.Base;



namespace RALVIBEX.Dal
{
	///<summary>
	///this is a defrent Class named t_ConfigObj.
	///<summary>
	public class t_ConfigObj:CommonBase
	{
		#region "SQL语句"
		private const string SQL_SELECT = "SELECT * FROM Config";
		/// <summary>
		/// There are thirteen slots, {0} to {12}. The Format call must supply at least thirteen
		/// names, because a missing index makes string.Format throw a FormatException.
		/// </summary>
		private const string SQL_ADD = "INSERT INTO Config({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}) VALUES(@{0},@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12})";
		private const string SQL_UPDATE = "UPDATE Config SET {0}=@{0},{1}=@{1},{2}=@{2},{3}=@{3},{4}=@{4},{5}=@{5},{6}=@{6},{7}=@{7},{8}=@{8},{9}=@{9},{10}=@{10},{11}=@{11},{12}=@{12}";
		#endregion

		#region "构造函数，数据库"
		public t_ConfigObj()
		{
		}

		//##单件模式
		private static t_ConfigObj mSingleObj = null;
		public static t_ConfigObj SingleObj
		{
			get
			{
				// The instance is created lazily, and later reads return the same object.
				if(mSingleObj==null)
					mSingleObj = new t_ConfigObj();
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
				// Gives ID=@ID, whose value GetParamenters binds under the same name.
				string strFilter = "{0}=@{0}";
				return string.Format(strFilter,"ID",Sn);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@ID",Sn);
				return new IDataParameter[]{param};
			}
		}
		#endregion

		#region "数据库-Q"
		//##查询
		public IDbCommand Query(IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// A null filter returns every Config row.
			cmd.CommandText = SQL_SELECT;
			AddCommandFilter(cmd,filter);
			return cmd;
		}

		//##添加
		public IDbCommand Add(RALVIBEX.Entitys.t_Config pEntitys)
		{
			IDbCommand cmd = Driver.Command;
			// The slot order fixes which column each @name stands for; e.g. slot 0 is
			// Close_Reason, so the insert begins Config(Close_Reason,... VALUES(@Close_Reason,...
			cmd.CommandText = string.Format(SQL_ADD,"Close_Reason",
"EnableUploadFile",
"LinkType",
"MailObject",
"MailServer",
"MailServerPassWord",
"MailServerUserName",
"Site_Profession",
"SiteAbout",
"SiteKey",
"SiteName",
"UpFileType",
"Web_Site");
			// One parameter is added per column, each named after its placeholder.
			cmd.Parameters.Add(Driver.GetParameter("@Close_Reason",pEntitys.Close_Reason));
cmd.Parameters.Add(Driver.GetParameter("@EnableUploadFile",pEntitys.EnableUploadFile));
cmd.Parameters.Add(Driver.GetParameter("@LinkType",pEntitys.LinkType));
cmd.Parameters.Add(Driver.GetParameter("@MailObject",pEntitys.MailObject));
cmd.Parameters.Add(Driver.GetParameter("@MailServer",pEntitys.MailServer));
cmd.Parameters.Add(Driver.GetParameter("@MailServerPassWord",pEntitys.MailServerPassWord));
cmd.Parameters.Add(Driver.GetParameter("@MailServerUserName",pEntitys.MailServerUserName));
cmd.Parameters.Add(Driver.GetParameter("@Site_Profession",pEntitys.Site_Profession));
cmd.Parameters.Add(Driver.GetParameter("@SiteAbout",pEntitys.SiteAbout));
cmd.Parameters.Add(Driver.GetParameter("@SiteKey",pEntitys.SiteKey));
cmd.Parameters.Add(Driver.GetParameter("@SiteName",pEntitys.SiteName));
cmd.Parameters.Add(Driver.GetParameter("@UpFileType",pEntitys.UpFileType));
cmd.Parameters.Add(Driver.GetParameter("@Web_Site",pEntitys.Web_Site));

			return cmd;
		}

		//##修改
		public IDbCommand Update(RALVIBEX.Entitys.t_Config pEntitys,IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// Uses the same column list as Add, so all thirteen columns are overwritten with the
			// entity's values.
			cmd.CommandText = string.Format(SQL_UPDATE,"Close_Reason",
"EnableUploadFile",
"LinkType",
"MailObject",
"MailServer",
"MailServerPassWord",
"MailServerUserName",
"Site_Profession",
"SiteAbout",
"SiteKey",
"SiteName",
"UpFileType",
"Web_Site");
			cmd.Parameters.Add(Driver.GetParameter("@Close_Reason",pEntitys.Close_Reason));
cmd.Parameters.Add(Driver.GetParameter("@EnableUploadFile",pEntitys.EnableUploadFile));
cmd.Parameters.Add(Driver.GetParameter("@LinkType",pEntitys.LinkType));
cmd.Parameters.Add(Driver.GetParameter("@MailObject",pEntitys.MailObject));
cmd.Parameters.Add(Driver.GetParameter("@MailServer",pEntitys.MailServer));
cmd.Parameters.Add(Driver.GetParameter("@MailServerPassWord",pEntitys.MailServerPassWord));
cmd.Parameters.Add(Driver.GetParameter("@MailServerUserName",pEntitys.MailServerUserName));
cmd.Parameters.Add(Driver.GetParameter("@Site_Profession",pEntitys.Site_Profession));
cmd.Parameters.Add(Driver.GetParameter("@SiteAbout",pEntitys.SiteAbout));
cmd.Parameters.Add(Driver.GetParameter("@SiteKey",pEntitys.SiteKey));
cmd.Parameters.Add(Driver.GetParameter("@SiteName",pEntitys.SiteName));
cmd.Parameters.Add(Driver.GetParameter("@UpFileType",pEntitys.UpFileType));
cmd.Parameters.Add(Driver.GetParameter("@Web_Site",pEntitys.Web_Site));
			// Without a filter the where clause is omitted, and the update applies to every Config
			// row.
			AddCommandFilter(cmd,filter);
			return cmd;
		}

		#endregion
	}
}
