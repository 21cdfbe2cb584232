// Stand-in for the Jet (OLE DB) engine, which does not exist off Windows: the Data Source that the
// Jet connection string names is opened as an SQLite file through Mono.Data.Sqlite. This is the
// only class that names the engine.
using System.Data;
using Mono.Data.Sqlite;

namespace RALVIBEX.Data
{
	/// <summary>
	/// 数据库驱动(SQLite 代替 Jet)
	/// </summary>
	public class SqlDriver : IDriverType
	{
		public IDbCommand Command
		{
			get{return new SqliteCommand();}
		}

		public IDbConnection Connection
		{
			get{return new SqliteConnection();}
		}

		public IDataParameter GetParameter(string name, object value)
		{
			return new SqliteParameter(name, value);
		}
	}
}
