// Stand-in for the Jet/ACE OLE DB provider, which Mono lacks (its System.Data.OleDb throws
// NotImplementedException, even from a finalizer). Compiled into the program only when it is built off
// Windows, where these types take precedence over System.Data's. Only the members the program calls:
// an Access database ("data source" of a Jet or ACE connection string) is a SQLite file run through
// Mono.Data.Sqlite, with Jet's SQL as the program writes it (positional ? parameters, len(), iif(),
// Text(n), number and Datetime columns) and Jet's wording for the error the program reads; an Excel
// workbook ("Extended Properties='Excel ...'") gives the rows of a sheet, first row included, through ClosedXML.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        readonly Dictionary<string, string> parts;
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            parts = Regex.Matches(connectionString, @"\s*([^=;]+?)\s*=\s*('[^']*'|[^;]*)")
                .Cast<Match>().GroupBy(m => m.Groups[1].Value.ToLowerInvariant())
                .ToDictionary(g => g.Key, g => g.First().Groups[2].Value.Trim('\''));
        }

        internal string DataSource => parts["data source"].Replace('\\', Path.DirectorySeparatorChar);
        internal bool IsExcel => parts.TryGetValue("extended properties", out string properties) && properties.StartsWith("Excel", StringComparison.OrdinalIgnoreCase);

        public ConnectionState State => Sqlite == null ? ConnectionState.Closed : ConnectionState.Open;

        public void Open()
        {
            if (Sqlite != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            if (IsExcel)
                throw new NotSupportedException("An Excel workbook is read by OleDbDataAdapter.Fill.");
            if (!File.Exists(DataSource))
                throw new Exception("Could not find file '" + DataSource + "'.");
            Sqlite = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True");
            Sqlite.Open();
            SqliteFunction.RegisterFunction(typeof(Len));
        }

        public void Close()
        {
            Sqlite?.Dispose();
            Sqlite = null;
        }

        public void Dispose() => Close();

        /// <summary>Jet's len(): the length of a text, null for null.</summary>
        [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Len : SqliteFunction
        {
            public override object Invoke(object[] args) => args[0] == null || args[0] is DBNull ? (object)DBNull.Value : Convert.ToString(args[0], CultureInfo.InvariantCulture).Length;
        }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>Jet binds parameters by position, in the order they are added; the names are not used.</summary>
        public void AddWithValue(string parameterName, object value) => Values.Add(value);
    }

    public sealed class OleDbCommand : IDisposable
    {
        readonly string text;
        readonly OleDbConnection connection;
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();
        internal string Text => text;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            text = cmdText;
            this.connection = connection;
        }

        SqliteCommand Build()
        {
            if (connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection. The connection's current state is closed.");
            var command = new SqliteCommand(text, connection.Sqlite);
            foreach (object value in Parameters.Values)
                command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
                return Jet(() => command.ExecuteNonQuery());
        }

        internal static T Jet<T>(Func<T> run)
        {
            try { return run(); }
            catch (SqliteException e)
            {
                Match exists = Regex.Match(e.Message, @"table (\S+) already exists");
                throw new Exception(exists.Success ? "Table '" + exists.Groups[1].Value + "' already exists." : e.Message, e);
            }
        }

        /// <summary>Jet's types: a Datetime column gives dates, as does an expression over the dates this program writes (yyyy/MM/dd, or yyyy-MM-dd where the culture's date separator is '-').</summary>
        internal void Fill(DataTable table)
        {
            using (SqliteCommand command = Build())
            using (SqliteDataReader reader = Jet(() => command.ExecuteReader()))
            {
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = reader.IsDBNull(i) ? DBNull.Value : IsDate(reader.GetDataTypeName(i)) ? Date(reader.GetString(i)) : reader.GetValue(i);
                    rows.Add(row);
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var values = rows.Select(r => r[i]).Where(v => !(v is DBNull)).ToList();
                    if (string.IsNullOrEmpty(reader.GetDataTypeName(i)) && values.Count > 0 && values.All(v => v is string s && Regex.IsMatch(s, @"^\d{4}[/-]\d{2}[/-]\d{2}$")))
                        foreach (object[] row in rows) row[i] = row[i] is DBNull ? row[i] : Date((string)row[i]);
                    string name = reader.GetName(i);
                    while (table.Columns.Contains(name)) name += "1";
                    table.Columns.Add(name, ColumnType(reader.GetDataTypeName(i), values.Count > 0 ? rows.Select(r => r[i]).First(v => !(v is DBNull)).GetType() : typeof(string)));
                }
                foreach (object[] row in rows)
                    table.Rows.Add(row);
            }
        }

        static bool IsDate(string declared) => declared != null && declared.IndexOf("date", StringComparison.OrdinalIgnoreCase) >= 0;

        static DateTime Date(string text) => DateTime.Parse(text.Replace('/', '-'), CultureInfo.InvariantCulture);

        static Type ColumnType(string declared, Type value)
        {
            string type = (declared ?? "").ToLowerInvariant();
            if (IsDate(type)) return typeof(DateTime);
            if (Regex.IsMatch(type, "^(number|double|float|real|single|numeric|decimal|currency|money)")) return typeof(double);
            if (Regex.IsMatch(type, "^(int|long|short|byte|counter|autoincrement)")) return typeof(int);
            if (Regex.IsMatch(type, "^(bit|yesno|logical)")) return typeof(bool);
            if (type != "") return typeof(string);
            return value == typeof(long) ? typeof(int) : value;
        }

        public void Dispose() { }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; }
        readonly OleDbConnection connection;

        public OleDbDataAdapter() { }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            connection = selectConnection;
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OleDbConnection(selectConnectionString)) { }

        public int Fill(DataSet dataSet)
        {
            var table = new DataTable("Table");
            Fill(table);
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        /// <summary>Opens a closed connection for the query and closes it again, as adapters do.</summary>
        public int Fill(DataTable dataTable)
        {
            if (connection.IsExcel)
                return FillFromWorkbook(dataTable);
            bool opened = connection.State == ConnectionState.Closed;
            if (opened) connection.Open();
            try { SelectCommand.Fill(dataTable); }
            finally { if (opened) connection.Close(); }
            return dataTable.Rows.Count;
        }

        /// <summary>"Select * From [Sheet$]" with HDR=NO: columns F1, F2, ... and every row of the sheet as text.</summary>
        int FillFromWorkbook(DataTable dataTable)
        {
            string sheet = Regex.Match(SelectCommand.Text, @"\[(.+)\$\]").Groups[1].Value;
            using (var book = new XLWorkbook(connection.DataSource))
            {
                IXLRange used = book.Worksheet(sheet).RangeUsed();
                if (used == null) return 0;
                for (int column = 1; column <= used.LastColumn().ColumnNumber(); column++)
                    dataTable.Columns.Add("F" + column);
                foreach (IXLRangeRow row in used.Rows())
                    dataTable.Rows.Add(Enumerable.Range(1, dataTable.Columns.Count).Select(c => (object)row.Worksheet.Cell(row.RowNumber(), c).GetFormattedString()).ToArray());
            }
            return dataTable.Rows.Count;
        }

        public void Dispose() { }
    }
}
