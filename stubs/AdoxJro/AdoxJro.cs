// A stand-in for the COM interop classes ADOX.CatalogClass and JRO.JetEngineClass, because there is no COM
// (and no Jet) here: SQLite stands in for the .mdb files. Only the members that SelriVio/Data.aspx.cs calls.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace ADOX
{
    public class CatalogClass
    {
        /// <summary>Makes an empty database at the connection string's Data Source.</summary>
        public void Create(string ConnectString)
        {
            using (SqliteConnection conn = new SqliteConnection(ConnectString))
            {
                conn.Open();
            }
        }
    }
}

namespace JRO
{
    public class JetEngineClass
    {
        /// <summary>Writes a compacted copy of the source database to the destination's Data Source.</summary>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            DbConnectionStringBuilder dest = new DbConnectionStringBuilder();
            dest.ConnectionString = Destconnection;
            using (SqliteConnection conn = new SqliteConnection(SourceConnection))
            {
                conn.Open();
                SqliteCommand cmd = new SqliteCommand("VACUUM INTO @dest", conn);
                cmd.Parameters.AddWithValue("@dest", dest["Data Source"]);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
