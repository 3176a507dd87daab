// Stand-in for FreeSql's IFreeSql implementation (FreeSql is not served here), on SQLite.
namespace FreeSql
{
    public class SqliteFreeSql : IFreeSql
    {
        public SqliteFreeSql(string connectionString)
        {
            Ado = new SqliteAdo(connectionString);
        }

        public SqliteAdo Ado { get; }

        /// <summary>
        /// A query on the table named after the entity class.
        /// </summary>
        public SqliteSelect<T1> Select<T1>() where T1 : class
        {
            return new SqliteSelect<T1>(Ado);
        }
    }
}
