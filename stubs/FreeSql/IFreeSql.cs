// Stand-in for FreeSql's IFreeSql (FreeSql is not served here): the entry the program holds.
using FreeSql;

public interface IFreeSql
{
    SqliteSelect<T1> Select<T1>() where T1 : class;

    SqliteAdo Ado { get; }
}
