/*
 * Holds one Demand row as a plain object and rebuilds it through GetObject, which reads the
 * columns named by the F_ constants from the reader's current row. Only values that are neither
 * null nor DBNull are copied; the rest keep their defaults, so a null states reads as 0 and a null
 * reply as false.
 */
using System;
using System.Data;

namespace RALVIBEX.Entitys
{
	/// <summary>
	/// 表Demand的实体类
	/// </summary>
	public class t_Demand
	{
		public t_Demand(){}


		/// <summary>
		/// Column names passed to the reader's indexer; lookups are by name, which is why GetObject
		/// can read reply before content.
		/// </summary>
		public const string F_Sn = "Sn";
		public const string F_username = "username";
		public const string F_email = "email";
		public const string F_phone = "phone";
		public const string F_content = "content";
		public const string F_ip = "ip";
		public const string F_states = "states";
		public const string F_reply = "reply";


		#region 属性

		private int m_Sn;
		public int Sn
		{	
			get{return m_Sn;}
			set{m_Sn = value;}
		}

		private string m_username;
		public string username
		{	
			get{return m_username;}
			set{m_username = value;}
		}

		private string m_email;
		public string email
		{	
			get{return m_email;}
			set{m_email = value;}
		}

		private string m_phone;
		public string phone
		{	
			get{return m_phone;}
			set{m_phone = value;}
		}

		private string m_content;
		public string content
		{	
			get{return m_content;}
			set{m_content = value;}
		}

		private string m_ip;
		public string ip
		{	
			get{return m_ip;}
			set{m_ip = value;}
		}

		private int m_states;
		public int states
		{	
			get{return m_states;}
			set{m_states = value;}
		}
		
		private bool m_reply;
		public bool reply
		{	
			get{return m_reply;}
			set{m_reply = value;}
		}

		#endregion


		/// <summary>
		/// Each value is unboxed with a direct cast, so Sn and states need a column that boxes to
		/// int and reply one that boxes to bool, or the cast throws InvalidCastException.
		/// </summary>
		public static object GetObject(IDataReader IDataReader) 
		{ 
			t_Demand model = new t_Demand(); 
			if (IDataReader[F_Sn]!=null && IDataReader[F_Sn]!=DBNull.Value)
				model.Sn = (int)IDataReader[F_Sn];
			if (IDataReader[F_username]!=null && IDataReader[F_username]!=DBNull.Value)
				model.username = (string)IDataReader[F_username];
			if (IDataReader[F_email]!=null && IDataReader[F_email]!=DBNull.Value)
				model.email = (string)IDataReader[F_email];
			if (IDataReader[F_phone]!=null && IDataReader[F_phone]!=DBNull.Value)
				model.phone = (string)IDataReader[F_phone];
			if (IDataReader[F_reply]!=null && IDataReader[F_reply]!=DBNull.Value)
				model.reply = (bool)IDataReader[F_reply];
			if (IDataReader[F_content]!=null && IDataReader[F_content]!=DBNull.Value)
				model.content = (string)IDataReader[F_content];
			if (IDataReader[F_ip]!=null && IDataReader[F_ip]!=DBNull.Value)
				model.ip = (string)IDataReader[F_ip];
			if (IDataReader[F_states]!=null && IDataReader[F_states]!=DBNull.Value)
				model.states = (int)IDataReader[F_states];
			
			return model; 
		} 
	}
}
