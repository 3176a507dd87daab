// Stand-in for FreeSql's ISelect (FreeSql is not served here): a query on SQLite, mapped by column name.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using FreeSql.Internal;

namespace FreeSql
{
    public class SqliteSelect<T1> where T1 : class
    {
        private readonly SqliteAdo _ado;
        private readonly List<string> _where = new List<string>();
        private readonly List<string> _orderBy = new List<string>();
        private string _source;
        private object _parms;

        public SqliteSelect(SqliteAdo ado)
        {
            _ado = ado;
            _source = typeof(T1).Name;
        }

        /// <summary>
        /// Queries the rows of this SQL instead of the table; parms are bound when the list is read.
        /// </summary>
        public SqliteSelect<T1> WithSql(string sql, object parms = null)
        {
            _source = "(" + sql + ")";
            _parms = parms;
            return this;
        }

        public SqliteSelect<T1> Where(Expression<Func<T1, bool>> exp)
        {
            _where.Add(WhereTranslator.Translate(exp.Body, exp.Parameters[0]));
            return this;
        }

        public SqliteSelect<T1> OrderBy<TMember>(Expression<Func<T1, TMember>> column)
        {
            _orderBy.Add(WhereTranslator.Translate(column.Body, column.Parameters[0]));
            return this;
        }

        /// <summary>
        /// The query as text, with the Where values written in as literals.
        /// </summary>
        public string ToSql()
        {
            return BuildSql("a.*");
        }

        /// <summary>
        /// Reads the given fields and sets each column on the TReturn property of the same name.
        /// </summary>
        public List<TReturn> ToList<TReturn>(string fields) where TReturn : new()
        {
            return _ado.Query(BuildSql(fields), _parms, reader =>
            {
                var item = new TReturn();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var property = typeof(TReturn).GetProperty(reader.GetName(i));
                    if (property != null) property.SetValue(item, SqliteValues.FromDb(reader.GetValue(i), property.PropertyType));
                }
                return item;
            });
        }

        private string BuildSql(string fields)
        {
            string sql = $"SELECT {fields} FROM {_source} a";
            if (_where.Count > 0) sql += " WHERE " + string.Join(" AND ", _where);
            if (_orderBy.Count > 0) sql += " ORDER BY " + string.Join(", ", _orderBy);
            return sql;
        }
    }
}
