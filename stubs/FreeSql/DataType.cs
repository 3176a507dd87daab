// Stand-in for FreeSql's DataType (FreeSql is not served here): SQLite is the one database this stand-in speaks.
namespace FreeSql
{
    public enum DataType
    {
        Sqlite
    }
}
