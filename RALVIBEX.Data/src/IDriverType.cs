using System.Data;

namespace RALVIBEX.Data
{
	/// <summary>
	/// 数据库驱动：为表类生成命令和参数，为会话生成连接
	/// </summary>
	public interface IDriverType
	{
		/// <summary>
		/// 每次读取都返回一个新的命令
		/// </summary>
		IDbCommand Command
		{
			get;
		}

		/// <summary>
		/// 每次读取都返回一个新的连接
		/// </summary>
		IDbConnection Connection
		{
			get;
		}

		/// <summary>
		/// 生成参数
		/// </summary>
		IDataParameter GetParameter(string name, object value);
	}
}
