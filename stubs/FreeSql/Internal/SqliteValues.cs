// Stand-in for FreeSql's value handling (FreeSql is not served here): times are stored in SQLite as text.
using System;
using System.Globalization;

namespace FreeSql.Internal
{
    public static class SqliteValues
    {
        /// <summary>
        /// Fixed-width up to the seconds, so stored times compare correctly as text.
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

        public static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime time) return time.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
            if (value is Enum) return Convert.ToInt64(value);
            return value;
        }

        public static string ToLiteral(object value)
        {
            var dbValue = ToDb(value);
            if (dbValue == DBNull.Value) return "NULL";
            if (dbValue is string text) return "'" + text.Replace("'", "''") + "'";
            return Convert.ToString(dbValue, CultureInfo.InvariantCulture);
        }

        public static object FromDb(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value) return target == type && type.IsValueType ? Activator.CreateInstance(type) : null;
            if (target == typeof(DateTime)) return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value));
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
