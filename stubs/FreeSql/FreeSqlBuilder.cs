// Stand-in for FreeSql's FreeSqlBuilder (FreeSql is not served here): builds an IFreeSql on a SQLite file.
namespace FreeSql
{
    public class FreeSqlBuilder
    {
        private string _connectionString;

        public FreeSqlBuilder UseConnectionString(DataType dataType, string connectionString)
        {
            _connectionString = connectionString;
            return this;
        }

        public IFreeSql Build()
        {
            SQLitePCL.Batteries_V2.Init();
            return new SqliteFreeSql(_connectionString);
        }
    }
}
