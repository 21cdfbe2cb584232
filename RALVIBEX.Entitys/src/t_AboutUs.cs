/*
 * Holds one AboutUs row as a plain object; GetObject copies the columns named by the F_ constants
 * from a reader's current row into the matching properties, so the reader must already be on a
 * row.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表AboutUs的实体类
	/// </summary>
	public class t_AboutUs
	{
		public t_AboutUs(){}


		/// <summary>
		/// Column names GetObject looks up in the reader; changing one changes which column fills
		/// the property.
		/// </summary>
		public const string F_Contact = "Contact";
		public const string F_Content = "Content";
		public const string F_ID = "ID";
		public const string F_Pay = "Pay";


		#region 属性

		private string m_Contact;
		public string Contact
		{	
			get{return m_Contact;}
			set{m_Contact = value;}
		}

		private string m_Content;
		public string Content
		{	
			get{return m_Content;}
			set{m_Content = value;}
		}

		private int m_ID;
		public int ID
		{	
			get{return m_ID;}
			set{m_ID = value;}
		}

		private string m_Pay;
		public string Pay
		{	
			get{return m_Pay;}
			set{m_Pay = value;}
		}

		#endregion


		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_AboutUs model = new t_AboutUs(); 
			if (IDataReader[F_Contact]!=null && IDataReader[F_Contact]!=DBNull.Value)
				model.Contact = (string)IDataReader[F_Contact];
			if (IDataReader[F_Content]!=null && IDataReader[F_Content]!=DBNull.Value)
				model.Content = (string)IDataReader[F_Content];
			// An ID column that is null or DBNull leaves ID at 0.
			if (IDataReader[F_ID]!=null && IDataReader[F_ID]!=DBNull.Value)
				model.ID = (int)IDataReader[F_ID];
			if (IDataReader[F_Pay]!=null && IDataReader[F_Pay]!=DBNull.Value)
				model.Pay = (string)IDataReader[F_Pay];
			
			return model; 
		} 
	}
}
