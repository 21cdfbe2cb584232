/*
 * Contract for a session: connection setup, open and close, transaction control, and running a
 * command for a row count, a single value or a one-table DataSet.
 */
using System.Data;

namespace RALVIBEX.Data
{
	/// <summary>
	/// 数据会话：一个连接，可带一个事务
	/// </summary>
	public interface IDataSession
	{
		string ConnectionString
		{
			get;
			set;
		}

		/// <summary>
		/// 当前事务，没有事务或提交、回滚之后为null
		/// </summary>
		IDbTransaction Transaction
		{
			get;
		}

		void Open();
		void Close();
		void BeginTran();
		void Commit();
		void RoolBack();
		int ExecuteNonQuery(IDbCommand cmd);
		/// <summary>
		/// 第一行第一列，没有行时为null
		/// </summary>
		object ExecuteScalar(IDbCommand cmd);
		DataSet ExecuteDataSet(IDbCommand cmd);
	}
}
