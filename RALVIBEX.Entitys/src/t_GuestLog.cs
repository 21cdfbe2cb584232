/*
 * Holds one GuestLog row as a plain object. GetObject creates an empty instance, then for each
 * column named by the F_ constants checks the reader's current row for null and DBNull and copies
 * any other value into the matching property. Absent values keep type defaults: null for the
 * strings, 0 for LogID and DateTime.MinValue for LogTime.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表GuestLog的实体类
	/// </summary>
	public class t_GuestLog
	{
		public t_GuestLog(){}


		/// <summary>
		/// Column names GetObject uses as keys into the reader; each must match a column of the
		/// query that produced the reader.
		/// </summary>
		public const string F_BrowserType = "BrowserType";
		public const string F_LogID = "LogID";
		public const string F_LogTime = "LogTime";
		public const string F_Remarks = "Remarks";
		public const string F_ScriptPage = "ScriptPage";
		public const string F_SystemType = "SystemType";
		public const string F_UserIP = "UserIP";
		public const string F_UserMac = "UserMac";


		#region 属性

		private string m_BrowserType;
		public string BrowserType
		{	
			get{return m_BrowserType;}
			set{m_BrowserType = value;}
		}

		private int m_LogID;
		public int LogID
		{	
			get{return m_LogID;}
			set{m_LogID = value;}
		}

		private DateTime m_LogTime;
		public DateTime LogTime
		{	
			get{return m_LogTime;}
			set{m_LogTime = value;}
		}

		private string m_Remarks;
		public string Remarks
		{	
			get{return m_Remarks;}
			set{m_Remarks = value;}
		}

		private string m_ScriptPage;
		public string ScriptPage
		{	
			get{return m_ScriptPage;}
			set{m_ScriptPage = value;}
		}

		private string m_SystemType;
		public string SystemType
		{	
			get{return m_SystemType;}
			set{m_SystemType = value;}
		}

		private string m_UserIP;
		public string UserIP
		{	
			get{return m_UserIP;}
			set{m_UserIP = value;}
		}

		private string m_UserMac;
		public string UserMac
		{	
			get{return m_UserMac;}
			set{m_UserMac = value;}
		}

		#endregion


		/// <summary>
		/// The caller must have advanced the reader to a row before calling; the method does not
		/// call Read itself and returns the new instance typed as object.
		/// </summary>
		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_GuestLog model = new t_GuestLog(); 
			if (IDataReader[F_BrowserType]!=null && IDataReader[F_BrowserType]!=DBNull.Value)
				model.BrowserType = (string)IDataReader[F_BrowserType];
			if (IDataReader[F_LogID]!=null && IDataReader[F_LogID]!=DBNull.Value)
				model.LogID = (int)IDataReader[F_LogID];
			// LogTime is unboxed straight to DateTime, so the column must come back as a DateTime
			// value rather than a string.
			if (IDataReader[F_LogTime]!=null && IDataReader[F_LogTime]!=DBNull.Value)
				model.LogTime = (DateTime)IDataReader[F_LogTime];
			if (IDataReader[F_Remarks]!=null && IDataReader[F_Remarks]!=DBNull.Value)
				model.Remarks = (string)IDataReader[F_Remarks];
			if (IDataReader[F_ScriptPage]!=null && IDataReader[F_ScriptPage]!=DBNull.Value)
				model.ScriptPage = (string)IDataReader[F_ScriptPage];
			if (IDataReader[F_SystemType]!=null && IDataReader[F_SystemType]!=DBNull.Value)
				model.SystemType = (string)IDataReader[F_SystemType];
			if (IDataReader[F_UserIP]!=null && IDataReader[F_UserIP]!=DBNull.Value)
				model.UserIP = (string)IDataReader[F_UserIP];
			if (IDataReader[F_UserMac]!=null && IDataReader[F_UserMac]!=DBNull.Value)
				model.UserMac = (string)IDataReader[F_UserMac];
			
			return model; 
		} 
	}
}
