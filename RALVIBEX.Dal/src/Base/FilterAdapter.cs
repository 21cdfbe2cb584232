/*
 * Base for filters: subclasses supply a where expression and the parameters that match it.
 */
using System;
using System.Data;

namespace RALVIBEX.Dal.Base
{
	
	[Serializable]
	public abstract class FilterAdapter:IFilter
	{
		//##获取过滤语句
		public  abstract string GetFilter();
		//##获取参数
		public abstract IDataParameter[] GetParamenters();
	}
}
