// Stand-in for the framework's System.Data.OleDb (the Jet OLE DB provider exists only on Windows):
// runs the program's Jet SQL on the SQLite file that the connection string names, via Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : DbException
    {
        // DB_E_ERRORSINCOMMAND, the HRESULT Jet gives for a failed statement.
        internal OleDbException(string message) : base(message, -2147217900) { }
    }

    public class OleDbConnection
    {
        private readonly string path;

        public OleDbConnection(string connectionString) => path = DataSourcePath(connectionString);

        internal SqliteConnection Sqlite { get; private set; }

        // The Data Source value, each run of backslashes turned into one '/'.
        internal static string DataSourcePath(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0 && part.Substring(0, equals).Trim().Equals("data source", StringComparison.OrdinalIgnoreCase))
                    return Regex.Replace(part.Substring(equals + 1).Trim(), @"\\+", "/");
            }
            throw new ArgumentException("The connection string has no Data Source.");
        }

        /// <summary>
        /// Unlike the framework's OleDbConnection, which throws InvalidOperationException when Open
        /// is called on a connection that is already open, this stub does not check for that and
        /// opens a new SQLite connection in place of the old one.
        /// </summary>
        public void Open()
        {
            if (!File.Exists(path))
                throw new OleDbException("Could not find file '" + Path.GetFullPath(path) + "'.");
            try
            {
                Sqlite = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
                Sqlite.Open();
            }
            catch (SqliteException ex)
            {
                Sqlite = null;
                throw new OleDbException(ex.Message);
            }
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
        }
    }

    public class OleDbParameterCollection
    {
        // Jet binds by position, so only the values are kept, in order.
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// The framework's AddWithValue returns the new OleDbParameter, but this stub returns
        /// nothing and does not use the parameter name.
        /// </summary>
        public void AddWithValue(string parameterName, object value) => Values.Add(value);
    }

    public class OleDbCommand
    {
        private static readonly Regex InsertValues = new Regex(@"^\s*INSERT\s+INTO\s+(\w+)\s+VALUES\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters => parameters;

        public int ExecuteNonQuery() => Run(command => command.ExecuteNonQuery());

        // Runs the statement on SQLite with the values bound in order; every failure becomes an OleDbException.
        internal T Run<T>(Func<SqliteCommand, T> action)
        {
            if (Connection == null || Connection.Sqlite == null)
                throw new InvalidOperationException("The command needs an open connection.");
            string sql = Regex.Replace(CommandText, @"^\s*DELETE\s*\*\s*FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            try
            {
                using (SqliteCommand command = Connection.Sqlite.CreateCommand())
                {
                    command.CommandText = sql;
                    foreach (object value in BindValues(sql))
                        command.Parameters.Add(new SqliteParameter { Value = value });
                    return action(command);
                }
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                throw new OleDbException("Data type mismatch in criteria expression.");
            }
        }

        // Like Jet, converts text bound to a numeric column of INSERT INTO t VALUES (...) with the current culture.
        private List<object> BindValues(string sql)
        {
            List<object> values = new List<object>(parameters.Values);
            Match match = InsertValues.Match(sql);
            if (!match.Success)
                return values;
            List<string> types = new List<string>();
            using (SqliteCommand pragma = Connection.Sqlite.CreateCommand())
            {
                pragma.CommandText = "PRAGMA table_info(" + match.Groups[1].Value + ")";
                using (SqliteDataReader reader = pragma.ExecuteReader())
                    while (reader.Read())
                        types.Add(Convert.ToString(reader["type"]).ToUpperInvariant());
            }
            // Split the VALUES list at top-level commas, outside quotes and parentheses.
            List<string> items = new List<string>();
            string list = match.Groups[2].Value;
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < list.Length; i++)
            {
                quoted ^= list[i] == '\'';
                if (quoted)
                    continue;
                depth += list[i] == '(' ? 1 : list[i] == ')' ? -1 : 0;
                if (list[i] == ',' && depth == 0)
                {
                    items.Add(list.Substring(start, i - start));
                    start = i + 1;
                }
            }
            items.Add(list.Substring(start));
            int marker = 0;
            for (int i = 0; i < items.Count; i++)
            {
                string item = Regex.Replace(items[i], "'[^']*'", "").Trim();
                string text = marker < values.Count ? values[marker] as string : null;
                if (item == "?" && text != null && i < types.Count)
                {
                    if (types[i].Contains("INT"))
                        values[marker] = Convert.ToInt64(text, CultureInfo.CurrentCulture);
                    else if (Regex.IsMatch(types[i], "REAL|FLOA|DOUB|NUM|DEC|MONEY|CURRENCY"))
                        values[marker] = Convert.ToDouble(text, CultureInfo.CurrentCulture);
                }
                marker += item.Split('?').Length - 1;
            }
            return values;
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand { CommandText = selectCommandText, Connection = selectConnection };
        }

        public OleDbCommand SelectCommand { get; set; }

        // Runs any statement, so a DELETE given as select command is executed and fills no table.
        public int Fill(DataSet dataSet, string srcTable)
        {
            return SelectCommand.Run(command => new SqliteDataAdapter(command).Fill(dataSet, srcTable));
        }
    }
}
