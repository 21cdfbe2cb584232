using System.Data;


namespace RALVIBEX.Dal.Base
{
	/// <summary>
	/// IFilter 的摘要说明。
	/// </summary>
	public interface IFilter
	{
		/// <summary>
		/// 获取With字句
		/// </summary>
		string GetFilter();

		/// <summary>
		/// 获取Parameters
		/// </summary>
		IDataParameter[] GetParamenters();
	}
}
