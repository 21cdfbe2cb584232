/*
 * Builds parameterized commands over the Admin table: select, delete, insert, and updates of
 * either the password or the Locked, Purview and UserMaxUp columns. Each method takes a command
 * from the shared driver, sets its text from a constant template, and binds entity values as
 * parameters. For statements that take a filter, the base class appends the where clause and its
 * parameters. The nested filter classes carry the value to match; callers set that value, pass the
 * filter in, and run the returned command themselves. SingleObj gives one lazily created instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALVIBEX.Dal.Base;



namespace RALVIBEX.Dal
{
	///<summary>
	///this is a defrent Class named t_AdminObj.
	///<summary>
	public class t_AdminObj:CommonBase
	{
		#region "SQL语句"
		private const string SQL_SELECT = "SELECT * FROM Admin";
		/// <summary>
		/// QueryUPDATE_TEST fills the one column with PassWords.
		/// </summary>
		private const string SQL_UPDATE_TEST = "UPDATE [Admin] SET {0}=@{0}";
		private const string SQL_DELETE = "DELETE FROM Admin";
		private const string SQL_ADD = "INSERT INTO [Admin]({0},{1},{2},{3},{4}) VALUES(@{0},@{1},@{2},@{3},@{4})";
		private const string SQL_UPDATE_PASS = "UPDATE Admin SET {0}=@{0}";
		/// <summary>
		/// The info case of Update fills the three slots with Locked, Purview and UserMaxUp.
		/// </summary>
		private const string SQL_UPDATE_INFO = "UPDATE Admin SET {0}=@{0},{1}=@{1},{2}=@{2}";
		#endregion

		#region "构造函数，数据库"
		public t_AdminObj()
		{
		}

		//##单件模式
		private static t_AdminObj mSingleObj = null;
		public static t_AdminObj SingleObj
		{
			get
			{
				// The instance is created on the first read, and later reads reuse it.
				if(mSingleObj==null)
					mSingleObj = new t_AdminObj();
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
				// Yields ID=@ID; the value itself travels only in the @ID parameter built below.
				string strFilter = "{0}=@{0}";
				return string.Format(strFilter,"ID",Sn);
			}
			public override IDataParameter[] GetParamenters()
			{
				// The parameter name must match the @ID placeholder in GetFilter, or the command
				// would carry a placeholder with no value bound to it.
				IDataParameter param = Driver.GetParameter("@ID",Sn);
				return new IDataParameter[]{param};
			}
		}
		//##按根据用户名查询
		[Serializable]
		public class FileterUserName : FilterAdapter
		{
			private string mUserName;
			public string UserName
			{
				get{return mUserName;}
				set{mUserName = value;}
			}
			public override string GetFilter()
			{
				string strFilter = "{0}=@{0}";
				return string.Format(strFilter,"UserName",UserName);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@UserName",UserName);
				return new IDataParameter[]{param};
			}
		}
		//##按根据权限查询
		[Serializable]
		public class FileterPurview : FilterAdapter
		{
			private string mPurview;
			public string Purview
			{
				get{return mPurview;}
				set{mPurview = value;}
			}
			public override string GetFilter()
			{
				string strFilter = "{0}=@{0}";
				return string.Format(strFilter,"Purview",Purview);
			}
			public override IDataParameter[] GetParamenters()
			{
				IDataParameter param = Driver.GetParameter("@Purview",Purview);
				return new IDataParameter[]{param};
			}
		}
		//##按登陆账户和密码过滤
		[Serializable]
		public class FileterLogin : FilterAdapter
		{
			private string mUserName;
			private string mPassword;
			public string UserName
			{
				get{return mUserName;}
				set{mUserName = value;}
			}
			public string Password
			{
				get{return mPassword;}
				set{mPassword = value;}
			}
			public override string GetFilter()
			{
				// Produces UserName=@UserName and PassWords=@PassWords; the column is PassWords
				// while the property is Password.
				string strFilter = "{0}=@{0} and {1}=@{1}";
				return string.Format(strFilter,"UserName","PassWords");
			}
			public override IDataParameter[] GetParamenters()
			{
				// Both parameters are returned in placeholder order, and AddCommandFilter adds
				// them to the command in that order.
				IDataParameter param = Driver.GetParameter("@UserName",UserName);
				IDataParameter param2 = Driver.GetParameter("@PassWords",Password);
				return new IDataParameter[]{param,param2};
			}
		}
		#endregion

		#region "数据库-Q"
		//##查询
		public IDbCommand Query(IFilter filter)
		{
			// With a FileterUserName filter set, the text becomes SELECT * FROM Admin where
			// UserName=@UserName, with one @UserName parameter.
			IDbCommand cmd = Driver.Command;
			cmd.CommandText = SQL_SELECT;
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		public IDbCommand QueryUPDATE_TEST(RALVIBEX.Entitys.t_Admin pEntitys,IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// Sets only the PassWords column from the entity; with no filter the update reaches
			// every row.
			cmd.CommandText = string.Format(SQL_UPDATE_TEST,"PassWords");
			cmd.Parameters.Add(Driver.GetParameter("@PassWords",pEntitys.PassWords));
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		//##删除
		public IDbCommand Delete(IFilter filter)
		{
			// A null filter leaves no where clause, so the DELETE removes every row of Admin.
			IDbCommand cmd = Driver.Command;
			cmd.CommandText = SQL_DELETE;
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		//##添加
		public IDbCommand Add(RALVIBEX.Entitys.t_Admin pEntitys)
		{
			IDbCommand cmd = Driver.Command;
			// Column names fill slots 0 to 4 in the same order the parameters are added below.
			cmd.CommandText = string.Format(SQL_ADD,"Locked",
"PassWords",
"Purview",
"UserMaxUp",
"UserName");
			cmd.Parameters.Add(Driver.GetParameter("@Locked",pEntitys.Locked));
cmd.Parameters.Add(Driver.GetParameter("@PassWords",pEntitys.PassWords));
cmd.Parameters.Add(Driver.GetParameter("@Purview",pEntitys.Purview));
cmd.Parameters.Add(Driver.GetParameter("@UserMaxUp",pEntitys.UserMaxUp));
cmd.Parameters.Add(Driver.GetParameter("@UserName",pEntitys.UserName));

			return cmd;
		}

		//##修改
		public IDbCommand Update(RALVIBEX.Entitys.t_Admin pEntitys,string _type,IFilter filter)
		{
			IDbCommand cmd = Driver.Command;
			// _type picks the column set: "pass" writes PassWords alone, and "info" writes Locked,
			// Purview and UserMaxUp; the string match is case-sensitive.
			switch(_type)
			{
				case "pass":
					cmd.CommandText = string.Format(SQL_UPDATE_PASS,"PassWords");
					cmd.Parameters.Add(Driver.GetParameter("@PassWords",pEntitys.PassWords));
					break;
				case "info":
					cmd.CommandText = string.Format(SQL_UPDATE_INFO,"Locked",
"Purview",
"UserMaxUp");
					cmd.Parameters.Add(Driver.GetParameter("@Locked",pEntitys.Locked));
cmd.Parameters.Add(Driver.GetParameter("@Purview",pEntitys.Purview));
cmd.Parameters.Add(Driver.GetParameter("@UserMaxUp",pEntitys.UserMaxUp));
			
					break;
			}
			// The filter is appended after the switch, so its where clause follows whichever SET
			// list was chosen.
			AddCommandFilter(cmd,filter);
			return cmd;
		}
		#endregion
	}
}
