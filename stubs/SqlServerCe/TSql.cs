/*
 * Part of the SQL Server Compact stand-in: maps the T-SQL forms that LINQ to SQL writes and SQLite
 * lacks, and registers the T-SQL functions that the generated SQL calls.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class TSql
    {
        private static readonly Regex TypeArgument = new Regex(@"\b(CONVERT|DATEADD|DATEPART)\(\s*([A-Za-z]+(\s*\([^)]*\))?)\s*,", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"\bTOP\s*\(\s*([^)]+?)\s*\)\s*", RegexOptions.IgnoreCase);

        /// <summary>
        /// [dbo]. goes, @@IDENTITY becomes last_insert_rowid(), the type or unit keyword of CONVERT,
        /// DATEADD and DATEPART becomes a string, and TOP (n) becomes LIMIT n at the end of its own
        /// SELECT.
        /// </summary>
        internal static string Map(string sql)
        {
            sql = Regex.Replace(sql, @"\[dbo\]\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, "@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = TypeArgument.Replace(sql, "$1('$2',");
            for (Match top = Top.Match(sql); top.Success; top = Top.Match(sql))
            {
                sql = sql.Remove(top.Index, top.Length);
                int depth = 0, end = top.Index;
                for (bool quoted = false; end < sql.Length && depth >= 0; end++)
                {
                    char c = sql[end];
                    if (c == '\'') quoted = !quoted;
                    else if (!quoted && c == '(') depth++;
                    else if (!quoted && c == ')') depth--;
                }
                if (depth < 0) end--;
                sql = sql.Insert(end, " LIMIT " + top.Groups[1].Value + " ");
            }
            return sql;
        }

        internal static void Register()
        {
            foreach (Type function in new[] { typeof(ConvertFunction), typeof(DateAddFunction), typeof(DatePartFunction), typeof(StuffFunction), typeof(DataLengthFunction) })
                SqliteFunction.RegisterFunction(function);
        }

        private static DateTime Date(object value)
        {
            return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        [SqliteFunction(Name = "CONVERT", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class ConvertFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object value = args[1];
                if (value == null || value is DBNull) return DBNull.Value;
                string type = args[0].ToString().ToLowerInvariant();
                // T-SQL's CONVERT to int truncates, but Convert.ToInt64 rounds: 2.7 gives 3 here
                // and 2 in SQL Server. Types other than int and float come back as text, so a
                // conversion to a date or decimal is not carried out.
                if (type.StartsWith("int")) return Convert.ToInt64(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                if (type.StartsWith("float")) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        private sealed class DateAddFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[2] == null || args[2] is DBNull) return DBNull.Value;
                DateTime date = Date(args[2]);
                int n = Convert.ToInt32(args[1]);
                switch (args[0].ToString().ToUpperInvariant())
                {
                    case "HOUR": return date.AddHours(n);
                    case "MINUTE": return date.AddMinutes(n);
                    case "SECOND": return date.AddSeconds(n);
                    // Only HOUR, MINUTE and SECOND are handled, here and in DATEPART below. Any
                    // other unit, DAY or MONTH included, is taken as milliseconds, unlike T-SQL.
                    default: return date.AddMilliseconds(n);
                }
            }
        }

        [SqliteFunction(Name = "DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class DatePartFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] == null || args[1] is DBNull) return DBNull.Value;
                DateTime date = Date(args[1]);
                switch (args[0].ToString().ToUpperInvariant())
                {
                    case "HOUR": return date.Hour;
                    case "MINUTE": return date.Minute;
                    case "SECOND": return date.Second;
                    default: return date.Millisecond;
                }
            }
        }

        /// <summary>
        /// STUFF(text, start, length, insert): as in T-SQL, a start outside the text or a negative
        /// length gives NULL.
        /// </summary>
        [SqliteFunction(Name = "STUFF", Arguments = 4, FuncType = FunctionType.Scalar)]
        private sealed class StuffFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return DBNull.Value;
                string text = Convert.ToString(args[0], CultureInfo.InvariantCulture);
                int start = Convert.ToInt32(args[1]), length = Convert.ToInt32(args[2]);
                if (start < 1 || start > text.Length || length < 0) return DBNull.Value;
                return text.Remove(start - 1, Math.Min(length, text.Length - start + 1)).Insert(start - 1, Convert.ToString(args[3]));
            }
        }

        /// <summary>
        /// DATALENGTH of an NVarChar value: two bytes a character.
        /// </summary>
        [SqliteFunction(Name = "DATALENGTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class DataLengthFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return DBNull.Value;
                // Every value is measured as text, so the integer 12345 gives 10. SQL Server gives
                // 4 bytes for an int and one byte a character for varchar.
                return Convert.ToString(args[0], CultureInfo.InvariantCulture).Length * 2;
            }
        }
    }
}
