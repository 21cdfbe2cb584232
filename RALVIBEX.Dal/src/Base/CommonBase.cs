/*
 * Shared base for the table classes: one lazily created driver supplies commands and parameters,
 * and a helper appends a filter's where clause and its parameters to a command.
 */
using System;
using System.Data;
using RALVIBEX.Data;

namespace RALVIBEX.Dal.Base
{
	
	public class CommonBase
	{
		private static IDriverType mDriver = null;

		/// <summary>
		/// get新的实例
		/// </summary>
		public static IDriverType Driver
		{
			get
			{
				if(mDriver==null)
					mDriver = new SqlDriver();   
				return mDriver;
			}
		}

		//##过滤器
		protected void AddCommandFilter(IDbCommand cmd,IFilter filter)
		{
			if(filter!=null)
			{
				//##获得过滤表达式
				string strFilter = filter.GetFilter();
				// A blank or whitespace-only expression adds no where clause, but the filter's
				// parameters are still attached below.
				if(strFilter!=null && strFilter.Trim()!="")
				{
					cmd.CommandText += " where " + strFilter;
				}
				//##获得过滤参数
				IDataParameter[] paras = filter.GetParamenters();
				if(paras!=null && paras.Length>0)
				{
					foreach(IDataParameter para in paras)
					{
						cmd.Parameters.Add(para);
					}	
				}
			}
		}
	}
}
