/*
 * Holds one SuccCase row as a plain object. GetObject builds a new instance from the reader's
 * current row, looks up each column by the name in its F_ constant, and copies values that are
 * neither null nor DBNull; the rest keep their defaults. The method returns object, so callers
 * cast the result back to t_SuccCase.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表SuccCase的实体类
	/// </summary>
	public class t_SuccCase
	{
		public t_SuccCase(){}


		/// <summary>
		/// Column names used as reader keys; FileUrl and X_FileUrl are separate columns filling
		/// separate properties.
		/// </summary>
		public const string F_Sn = "Sn";
		public const string F_customer = "customer";
		public const string F_tools = "tools";
		public const string F_url = "url";
		public const string F_author = "author";
		public const string F_FileUrl = "FileUrl";
		public const string F_X_FileUrl = "X_FileUrl";
		public const string F_times = "times";


		#region 属性

		private int m_Sn;
		public int Sn
		{	
			get{return m_Sn;}
			set{m_Sn = value;}
		}

		private string m_customer;
		public string customer
		{	
			get{return m_customer;}
			set{m_customer = value;}
		}

		private string m_tools;
		public string tools
		{	
			get{return m_tools;}
			set{m_tools = value;}
		}

		private string m_url;
		public string url
		{	
			get{return m_url;}
			set{m_url = value;}
		}

		private string m_author;
		public string author
		{	
			get{return m_author;}
			set{m_author = value;}
		}

		private string m_FileUrl;
		public string FileUrl
		{	
			get{return m_FileUrl;}
			set{m_FileUrl = value;}
		}

		private string m_X_FileUrl;
		public string X_FileUrl
		{	
			get{return m_X_FileUrl;}
			set{m_X_FileUrl = value;}
		}

		private DateTime m_times;
		public DateTime times
		{	
			get{return m_times;}
			set{m_times = value;}
		}

		#endregion


		/// <summary>
		/// Six columns are cast to string, Sn to int and times to DateTime; a value of any other
		/// boxed type throws InvalidCastException.
		/// </summary>
		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_SuccCase model = new t_SuccCase(); 
			// A null Sn leaves 0.
			if (IDataReader[F_Sn]!=null && IDataReader[F_Sn]!=DBNull.Value)
				model.Sn = (int)IDataReader[F_Sn];
			if (IDataReader[F_customer]!=null && IDataReader[F_customer]!=DBNull.Value)
				model.customer = (string)IDataReader[F_customer];
			if (IDataReader[F_tools]!=null && IDataReader[F_tools]!=DBNull.Value)
				model.tools = (string)IDataReader[F_tools];
			if (IDataReader[F_url]!=null && IDataReader[F_url]!=DBNull.Value)
				model.url = (string)IDataReader[F_url];
			if (IDataReader[F_author]!=null && IDataReader[F_author]!=DBNull.Value)
				model.author = (string)IDataReader[F_author];
			if (IDataReader[F_FileUrl]!=null && IDataReader[F_FileUrl]!=DBNull.Value)
				model.FileUrl = (string)IDataReader[F_FileUrl];
			if (IDataReader[F_X_FileUrl]!=null && IDataReader[F_X_FileUrl]!=DBNull.Value)
				model.X_FileUrl = (string)IDataReader[F_X_FileUrl];
			// A null times column leaves times at DateTime.MinValue.
			if (IDataReader[F_times]!=null && IDataReader[F_times]!=DBNull.Value)
				model.times = (DateTime)IDataReader[F_times];
			
			return model; 
		} 
	}
}
