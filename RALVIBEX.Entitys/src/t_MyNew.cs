/*
 * Holds one mynew row and fills it from a reader's current row in GetObject, skipping null and
 * DBNull columns so their properties keep defaults.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表mynew的实体类
	/// </summary>
	public class t_MyNew
	{
		public t_MyNew(){}


		/// <summary>
		/// Names of the three columns GetObject reads.
		/// </summary>
		public const string F_Sn = "Sn";
		public const string F_Content = "Content";
		public const string F_times = "times";


		#region 属性

		private int m_Sn;
		public int Sn
		{	
			get{return m_Sn;}
			set{m_Sn = value;}
		}

		private string m_Content;
		public string Content
		{	
			get{return m_Content;}
			set{m_Content = value;}
		}

		private DateTime m_times;
		public DateTime times
		{	
			get{return m_times;}
			set{m_times = value;}
		}

		#endregion


		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_MyNew model = new t_MyNew(); 
			if (IDataReader[F_Sn]!=null && IDataReader[F_Sn]!=DBNull.Value)
				model.Sn = (int)IDataReader[F_Sn];
			if (IDataReader[F_Content]!=null && IDataReader[F_Content]!=DBNull.Value)
				model.Content = (string)IDataReader[F_Content];
			// A null times column leaves times at DateTime.MinValue; a value that is not a boxed
			// DateTime throws on the unboxing cast.
			if (IDataReader[F_times]!=null && IDataReader[F_times]!=DBNull.Value)
				model.times = (DateTime)IDataReader[F_times];
			
			return model; 
		} 
	}
}
