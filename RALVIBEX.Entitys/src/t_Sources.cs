/*
 * Holds one t_Sources row as a plain object; GetObject reads SourceID and SourceTitle from the
 * reader's current row and skips any that are null or DBNull.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表t_Sources的实体类
	/// </summary>
	public class t_Sources
	{
		public t_Sources(){}


		public const string F_SourceID = "SourceID";
		public const string F_SourceTitle = "SourceTitle";


		#region 属性

		private int m_SourceID;
		public int SourceID
		{	
			get{return m_SourceID;}
			set{m_SourceID = value;}
		}

		private string m_SourceTitle;
		public string SourceTitle
		{	
			get{return m_SourceTitle;}
			set{m_SourceTitle = value;}
		}

		#endregion


		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_Sources model = new t_Sources(); 
			// A null SourceID leaves 0, so a caller cannot tell it from a stored 0.
			if (IDataReader[F_SourceID]!=null && IDataReader[F_SourceID]!=DBNull.Value)
				model.SourceID = (int)IDataReader[F_SourceID];
			if (IDataReader[F_SourceTitle]!=null && IDataReader[F_SourceTitle]!=DBNull.Value)
				model.SourceTitle = (string)IDataReader[F_SourceTitle];
			
			return model; 
		} 
	}
}
