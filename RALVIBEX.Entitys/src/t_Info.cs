/*
 * Holds one INFO row as a plain object; GetObject fills a new instance from the reader's current
 * row, copying each column named by an F_ constant unless it is null or DBNull.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表INFO的实体类
	/// </summary>
	public class t_Info
	{
		public t_Info(){}


		/// <summary>
		/// Column names used as reader keys by GetObject.
		/// </summary>
		public const string F_Click = "Click";
		public const string F_Content = "Content";
		public const string F_Sn = "Sn";
		public const string F_Source = "Source";
		public const string F_Times = "Times";
		public const string F_Title = "Title";


		#region 属性

		private int m_Click;
		public int Click
		{	
			get{return m_Click;}
			set{m_Click = value;}
		}

		private string m_Content;
		public string Content
		{	
			get{return m_Content;}
			set{m_Content = value;}
		}

		private int m_Sn;
		public int Sn
		{	
			get{return m_Sn;}
			set{m_Sn = value;}
		}

		private int m_Source;
		public int Source
		{	
			get{return m_Source;}
			set{m_Source = value;}
		}

		private DateTime m_Times;
		public DateTime Times
		{	
			get{return m_Times;}
			set{m_Times = value;}
		}

		private string m_Title;
		public string Title
		{	
			get{return m_Title;}
			set{m_Title = value;}
		}

		#endregion


		/// <summary>
		/// Returns object, so callers cast to t_Info; Click, Sn and Source are unboxed to int and
		/// throw InvalidCastException if the column holds another numeric type.
		/// </summary>
		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_Info model = new t_Info(); 
			// A null Click leaves 0 and a null Times leaves DateTime.MinValue, both
			// indistinguishable from those same values stored in the row.
			if (IDataReader[F_Click]!=null && IDataReader[F_Click]!=DBNull.Value)
				model.Click = (int)IDataReader[F_Click];
			if (IDataReader[F_Content]!=null && IDataReader[F_Content]!=DBNull.Value)
				model.Content = (string)IDataReader[F_Content];
			if (IDataReader[F_Sn]!=null && IDataReader[F_Sn]!=DBNull.Value)
				model.Sn = (int)IDataReader[F_Sn];
			if (IDataReader[F_Source]!=null && IDataReader[F_Source]!=DBNull.Value)
				model.Source = (int)IDataReader[F_Source];
			if (IDataReader[F_Times]!=null && IDataReader[F_Times]!=DBNull.Value)
				model.Times = (DateTime)IDataReader[F_Times];
			if (IDataReader[F_Title]!=null && IDataReader[F_Title]!=DBNull.Value)
				model.Title = (string)IDataReader[F_Title];
			
			return model; 
		} 
	}
}
