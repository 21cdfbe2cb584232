/*
 * Holds one connection and at most one transaction, and runs commands built elsewhere on them.
 * Open creates the connection from the driver on first use. BeginTran needs that connection
 * already created, and Commit or RoolBack clears the transaction so later commands run without
 * one. Each Execute method first binds the command to the current connection and transaction
 * through Prepare.
 */
using System.Data;

namespace RALVIBEX.Data
{
	/// <summary>
	/// 数据会话
	/// </summary>
	public class DataSession : IDataSession
	{
		private IDriverType mDriver;
		private IDbConnection mConnection = null;
		private IDbTransaction mTransaction = null;
		private string mConnectionString;

		public DataSession(IDriverType driver)
		{
			mDriver = driver;
		}

		public string ConnectionString
		{
			get{return mConnectionString;}
			set{mConnectionString = value;}
		}

		public IDbTransaction Transaction
		{
			get{return mTransaction;}
		}

		//##打开连接
		public void Open()
		{
			// The connection string is read only when the connection is created. A later change
			// takes effect only after Close.
			if(mConnection==null)
			{
				mConnection = mDriver.Connection;
				mConnection.ConnectionString = ConnectionString;
			}
			if(mConnection.State!=ConnectionState.Open)
				mConnection.Open();
		}

		//##关闭连接，可重复调用
		public void Close()
		{
			if(mConnection!=null)
			{
				// Dropping the reference lets Close be repeated, and lets the next Open build a
				// fresh connection.
				mConnection.Dispose();
				mConnection = null;
			}
		}

		public void BeginTran()
		{
			mTransaction = mConnection.BeginTransaction();
		}

		public void Commit()
		{
			mTransaction.Commit();
			mTransaction = null;
		}

		public void RoolBack()
		{
			mTransaction.Rollback();
			mTransaction = null;
		}

		//##命令挂到当前连接和事务上
		private IDbCommand Prepare(IDbCommand cmd)
		{
			cmd.Connection = mConnection;
			cmd.Transaction = mTransaction;
			return cmd;
		}

		public int ExecuteNonQuery(IDbCommand cmd)
		{
			return Prepare(cmd).ExecuteNonQuery();
		}

		public object ExecuteScalar(IDbCommand cmd)
		{
			return Prepare(cmd).ExecuteScalar();
		}

		public DataSet ExecuteDataSet(IDbCommand cmd)
		{
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add("Table");
			using(IDataReader reader = Prepare(cmd).ExecuteReader())
			{
				// Columns come from the reader before any row is read, so an empty result still
				// yields a table with its columns.
				for(int i=0;i<reader.FieldCount;i++)
					table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
				object[] values = new object[reader.FieldCount];
				while(reader.Read())
				{
					reader.GetValues(values);
					table.Rows.Add(values);
				}
			}
			return ds;
		}
	}
}
