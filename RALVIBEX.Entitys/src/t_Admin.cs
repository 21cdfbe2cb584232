/*
 * Holds one admin row as a plain object with a property per column. GetObject builds a fresh
 * instance from the reader's current row, using the F_ constants as column names, and copies only
 * the values that are neither null nor DBNull; every other property keeps its type default. The
 * result comes back typed as object, so callers cast it to t_Admin.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表admin的实体类
	/// </summary>
	public class t_Admin
	{
		public t_Admin(){}


		/// <summary>
		/// Each constant is the exact column name GetObject passes to the reader's string indexer.
		/// </summary>
		public const string F_ID = "ID";
		public const string F_LastLoginIP = "LastLoginIP";
		public const string F_LastLoginTime = "LastLoginTime";
		public const string F_LastLogoutTime = "LastLogoutTime";
		public const string F_Locked = "Locked";
		public const string F_LoginTimes = "LoginTimes";
		public const string F_PassWords = "PassWords";
		public const string F_Purview = "Purview";
		public const string F_UserMaxUp = "UserMaxUp";
		public const string F_UserName = "UserName";


		#region 属性

		private int m_ID;
		public int ID
		{	
			get{return m_ID;}
			set{m_ID = value;}
		}

		private string m_LastLoginIP;
		public string LastLoginIP
		{	
			get{return m_LastLoginIP;}
			set{m_LastLoginIP = value;}
		}

		private DateTime m_LastLoginTime;
		public DateTime LastLoginTime
		{	
			get{return m_LastLoginTime;}
			set{m_LastLoginTime = value;}
		}

		private DateTime m_LastLogoutTime;
		public DateTime LastLogoutTime
		{	
			get{return m_LastLogoutTime;}
			set{m_LastLogoutTime = value;}
		}

		private bool m_Locked;
		public bool Locked
		{	
			get{return m_Locked;}
			set{m_Locked = value;}
		}

		private int m_LoginTimes;
		public int LoginTimes
		{	
			get{return m_LoginTimes;}
			set{m_LoginTimes = value;}
		}

		private string m_PassWords;
		public string PassWords
		{	
			get{return m_PassWords;}
			set{m_PassWords = value;}
		}

		private int m_Purview;
		public int Purview
		{	
			get{return m_Purview;}
			set{m_Purview = value;}
		}

		private string m_UserMaxUp;
		public string UserMaxUp
		{	
			get{return m_UserMaxUp;}
			set{m_UserMaxUp = value;}
		}

		private string m_UserName;
		public string UserName
		{	
			get{return m_UserName;}
			set{m_UserName = value;}
		}

		#endregion


		/// <summary>
		/// Each column is read once for the null test, once for the DBNull test and once for the
		/// value; the cast is an unboxing cast, so a column whose boxed type differs from the
		/// property type, such as a long for ID, throws InvalidCastException.
		/// </summary>
		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_Admin model = new t_Admin(); 
			if (IDataReader[F_ID]!=null && IDataReader[F_ID]!=DBNull.Value)
				model.ID = (int)IDataReader[F_ID];
			if (IDataReader[F_LastLoginIP]!=null && IDataReader[F_LastLoginIP]!=DBNull.Value)
				model.LastLoginIP = (string)IDataReader[F_LastLoginIP];
			// Null login or logout times are not copied, so those properties stay at
			// DateTime.MinValue.
			if (IDataReader[F_LastLoginTime]!=null && IDataReader[F_LastLoginTime]!=DBNull.Value)
				model.LastLoginTime = (DateTime)IDataReader[F_LastLoginTime];
			if (IDataReader[F_LastLogoutTime]!=null && IDataReader[F_LastLogoutTime]!=DBNull.Value)
				model.LastLogoutTime = (DateTime)IDataReader[F_LastLogoutTime];
			// A null or DBNull Locked column leaves Locked false, which cannot be told apart from
			// a stored false.
			if (IDataReader[F_Locked]!=null && IDataReader[F_Locked]!=DBNull.Value)
				model.Locked = (bool)IDataReader[F_Locked];
			if (IDataReader[F_LoginTimes]!=null && IDataReader[F_LoginTimes]!=DBNull.Value)
				model.LoginTimes = (int)IDataReader[F_LoginTimes];
			if (IDataReader[F_PassWords]!=null && IDataReader[F_PassWords]!=DBNull.Value)
				model.PassWords = (string)IDataReader[F_PassWords];
			if (IDataReader[F_Purview]!=null && IDataReader[F_Purview]!=DBNull.Value)
				model.Purview = (int)IDataReader[F_Purview];
			if (IDataReader[F_UserMaxUp]!=null && IDataReader[F_UserMaxUp]!=DBNull.Value)
				model.UserMaxUp = (string)IDataReader[F_UserMaxUp];
			if (IDataReader[F_UserName]!=null && IDataReader[F_UserName]!=DBNull.Value)
				model.UserName = (string)IDataReader[F_UserName];
			
			return model; 
		} 
	}
}
