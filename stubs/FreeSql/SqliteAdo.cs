// Stand-in for FreeSql's IAdo (FreeSql is not served here): runs SQL on SQLite with named parameters.
using System;
using System.Collections.Generic;
using FreeSql.Internal;
using Microsoft.Data.Sqlite;

namespace FreeSql
{
    public class SqliteAdo
    {
        private readonly string _connectionString;

        public SqliteAdo(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Runs every statement in the text and returns the rows they changed. Each property of
        /// parms is bound as @Name.
        /// </summary>
        public int ExecuteNonQuery(string cmdText, object parms = null)
        {
            using (var connection = new SqliteConnection(_connectionString))
            using (var command = CreateCommand(connection, cmdText, parms))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        internal List<T> Query<T>(string cmdText, object parms, Func<SqliteDataReader, T> read)
        {
            var list = new List<T>();
            using (var connection = new SqliteConnection(_connectionString))
            using (var command = CreateCommand(connection, cmdText, parms))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read()) list.Add(read(reader));
                }
            }
            return list;
        }

        private static SqliteCommand CreateCommand(SqliteConnection connection, string cmdText, object parms)
        {
            var command = connection.CreateCommand();
            command.CommandText = cmdText;
            if (parms != null)
            {
                foreach (var property in parms.GetType().GetProperties())
                {
                    command.Parameters.AddWithValue("@" + property.Name, SqliteValues.ToDb(property.GetValue(parms)));
                }
            }
            return command;
        }
    }
}
