// A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
// its data, an in-memory SQLite database seeded from seed.sql at start, with Oracle's to_char registered
// so that the forms' `strwhere` fragments over a view `v` run as they are.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace SoaStandIn
{
    public class Store : IDisposable
    {
        private readonly SqliteConnection connection;
        private readonly object gate = new object();

        static Store()
        {
            SqliteFunction.RegisterFunction(typeof(ToChar));
        }

        public Store(string seedFile)
        {
            connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            // Oracle's like is case-sensitive; the forms upper()/lower() the text themselves.
            Execute("PRAGMA case_sensitive_like = ON");
            Execute(File.ReadAllText(seedFile, Encoding.UTF8));
        }

        /// <summary>Rows of a query as a table named "Table"; args are name, value pairs (@name in the SQL).</summary>
        public DataTable Query(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SqliteCommand command = Command(sql, args))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                    var table = new DataTable("Table");
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(reader.GetName(i), ColumnType(reader.GetName(i), rows, i));
                    foreach (object[] values in rows)
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < values.Length; i++)
                            row[i] = values[i] == null || values[i] is DBNull ? DBNull.Value : Convert.ChangeType(values[i], table.Columns[i].DataType, CultureInfo.InvariantCulture);
                        table.Rows.Add(row);
                    }
                    return table;
                }
            }
        }

        public int Execute(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SqliteCommand command = Command(sql, args))
                    return command.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SqliteCommand command = Command(sql, args))
                    return command.ExecuteScalar();
            }
        }

        /// <summary>Inserts a row and gives its new id.</summary>
        public int Insert(string sql, params object[] args)
        {
            lock (gate)
            {
                Execute(sql, args);
                return Convert.ToInt32(Scalar("SELECT last_insert_rowid()"));
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        private SqliteCommand Command(string sql, object[] args)
        {
            var command = new SqliteCommand(sql, connection);
            for (int i = 0; i + 1 < args.Length; i += 2)
                command.Parameters.Add(new SqliteParameter((string)args[i], args[i + 1] ?? DBNull.Value));
            return command;
        }

        /// <summary>
        /// A column takes the type of its values (SQLite keeps none for view expressions): whole
        /// and real numbers mixed give double, anything else mixed gives text; the label count
        /// 打印张数 is always a decimal the forms can write to.
        /// </summary>
        private static Type ColumnType(string name, List<object[]> rows, int index)
        {
            if (name == "打印张数")
                return typeof(decimal);
            Type[] types = rows.Select(r => r[index]).Where(v => v != null && !(v is DBNull)).Select(v => v.GetType()).Distinct().ToArray();
            if (types.Length == 1)
                return types[0];
            if (types.Length == 2 && types.Contains(typeof(long)) && types.Contains(typeof(double)))
                return typeof(double);
            return typeof(string);
        }

        /// <summary>Oracle's to_char: dates (kept as 'yyyy-MM-dd HH:mm:ss' text) by an Oracle format, else the text.</summary>
        [SqliteFunction(Name = "to_char", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class ToChar : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args.Length == 0 || args[0] == null || args[0] is DBNull)
                    return null;
                DateTime date;
                if (args.Length < 2 || !DateTime.TryParse(Convert.ToString(args[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return Convert.ToString(args[0], CultureInfo.InvariantCulture);
                return date.ToString(NetFormat(Convert.ToString(args[1])), CultureInfo.InvariantCulture);
            }

            private static string NetFormat(string oracle)
            {
                var format = new StringBuilder();
                string[,] tokens = { { "yyyy", "yyyy" }, { "hh24", "HH" }, { "mm", "MM" }, { "dd", "dd" }, { "mi", "mm" }, { "ss", "ss" }, { "hh", "hh" } };
                for (int i = 0; i < oracle.Length;)
                {
                    int t = 0;
                    while (t < tokens.GetLength(0) && string.Compare(oracle, i, tokens[t, 0], 0, tokens[t, 0].Length, StringComparison.OrdinalIgnoreCase) != 0)
                        t++;
                    if (t < tokens.GetLength(0))
                    {
                        format.Append(tokens[t, 1]);
                        i += tokens[t, 0].Length;
                    }
                    else
                    {
                        format.Append('\\').Append(oracle[i++]);
                    }
                }
                return format.ToString();
            }
        }
    }
}
