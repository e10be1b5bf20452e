// Stand-in for SQL Server, which can't be had here: a TDS server on 127.0.0.1 for Mono's SqlClient, running the
// program's T-SQL on a SQLite file through Mono.Data.Sqlite. Usage: SqlServer.exe <database file> <port> <user> <password>
// It speaks what the client sends: PRELOGIN (no encryption), LOGIN7 with a SQL login, SQL batches and RPC
// sp_executesql with @parameters (bound by name), and answers with result sets, row counts and errors.
// T-SQL as the program writes it: string + string becomes ||, len() is registered, date literals
// ('yyyy/MM/dd', 'MM/dd/yyyy' or 'MM-dd-yyyy' as a us_english server reads them, 'dd-Mon-yyyy') become the 'yyyy-MM-dd' text
// that Datetime columns hold, and such values go back to the client as datetime.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Program
    {
        static string database, user, password;

        static void Main(string[] args)
        {
            database = args[0];
            user = args[2];
            password = args[3];
            // Only len is added to SQLite's functions. T-SQL built-ins that SQLite lacks, such as
            // getdate() or isnull(), therefore fail here with error 50000.
            SqliteFunction.RegisterFunction(typeof(Len));
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1," + args[1]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (var sqlite = new SqliteConnection("Data Source=" + database + ";FailIfMissing=True"))
            {
                var session = new Session(stream);
                try
                {
                    while (session.Receive(out byte type, out byte[] message))
                    {
                        // Message types other than these five get no reply in this stub, and the
                        // client waits, whereas SQL Server answers every request it receives.
                        if (type == 0x12) session.Send(PreLoginReply());
                        else if (type == 0x10)
                        {
                            if (!LogIn(message, session)) return;
                            sqlite.Open();
                        }
                        else if (type == 0x01) session.Send(Execute(sqlite, Batch(message), new Dictionary<string, string>(), false));
                        else if (type == 0x03) { var parameters = Rpc(message, out string text); session.Send(Execute(sqlite, text, parameters, true)); }
                        else if (type == 0x06) session.Send(Done(0xFD, 0x20, 0));
                    }
                }
                catch (IOException) { }
                catch (Exception e) { Console.WriteLine(e); }
            }
        }

        /// <summary>TDS packets: an 8-byte header (type, status, big-endian length) and at most the agreed packet size.</summary>
        sealed class Session
        {
            readonly Stream stream;
            public int PacketSize = 4096;
            public Session(Stream stream) { this.stream = stream; }

            public bool Receive(out byte type, out byte[] message)
            {
                var body = new MemoryStream();
                type = 0;
                byte status;
                do
                {
                    byte[] header = new byte[8];
                    if (!Fill(header)) { message = null; return false; }
                    type = header[0];
                    status = header[1];
                    byte[] part = new byte[(header[2] << 8 | header[3]) - 8];
                    if (!Fill(part)) { message = null; return false; }
                    body.Write(part, 0, part.Length);
                }
                while ((status & 0x01) == 0);
                message = body.ToArray();
                return true;
            }

            bool Fill(byte[] buffer)
            {
                for (int read = 0, n; read < buffer.Length; read += n)
                    if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
                return true;
            }

            public void Send(byte[] reply)
            {
                int size = PacketSize - 8;
                for (int offset = 0, id = 1; offset < reply.Length || offset == 0; offset += size, id++)
                {
                    int length = Math.Min(size, reply.Length - offset);
                    bool last = offset + size >= reply.Length;
                    // Bytes 4 and 5 of the header, the session id, are always zero in this stub;
                    // SQL Server puts the connection's server process id there.
                    stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)id, 0 }, 0, 8);
                    stream.Write(reply, offset, length);
                    if (last) break;
                }
                stream.Flush();
            }
        }

        static byte[] PreLoginReply()
        {
            // VERSION, ENCRYPTION (2: not supported, the client stays in plain text), INSTOPT, THREADID, MARS.
            (byte token, byte[] data)[] options = { (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 }) };
            var reply = new List<byte>();
            int offset = options.Length * 5 + 1;
            foreach (var (token, data) in options)
            {
                reply.AddRange(new[] { token, (byte)(offset >> 8), (byte)offset, (byte)0, (byte)data.Length });
                offset += data.Length;
            }
            reply.Add(0xFF);
            foreach (var option in options) reply.AddRange(option.data);
            return reply.ToArray();
        }

        static string LoginText(byte[] login, int at, bool password = false)
        {
            int offset = BitConverter.ToUInt16(login, at), length = BitConverter.ToUInt16(login, at + 2) * 2;
            byte[] bytes = login.Skip(offset).Take(length).ToArray();
            if (password)
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i] ^ 0xA5;
                    bytes[i] = (byte)((b << 4 | b >> 4) & 0xFF);
                }
            return Encoding.Unicode.GetString(bytes);
        }

        /// <summary>LOGIN7: the SQL login must match; the reply sets the collation, database and packet size.</summary>
        static bool LogIn(byte[] login, Session session)
        {
            var reply = new TokenWriter();
            if (LoginText(login, 40) != user || LoginText(login, 44, true) != password)
            {
                reply.Error(18456, 14, "Login failed for user '" + LoginText(login, 40) + "'.");
                reply.Bytes.AddRange(Done(0xFD, 0x02, 0));
                session.Send(reply.Bytes.ToArray());
                return false;
            }
            int size = BitConverter.ToInt32(login, 8);
            reply.EnvChange(7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
            // The database named in LOGIN7 is echoed back unchecked, and every connection works on
            // the one SQLite file given on the command line. SQL Server refuses a login whose
            // database it cannot open.
            reply.EnvChange(1, reply.BVarChar(LoginText(login, 68)), new byte[] { 0 });
            reply.EnvChange(4, reply.BVarChar(size.ToString()), reply.BVarChar("4096"));
            var ack = new List<byte> { 1, 0x74, 0x00, 0x00, 0x04 };
            ack.AddRange(reply.BVarChar("SQL Server stand-in"));
            ack.AddRange(new byte[] { 15, 0, 0, 0 });
            reply.Token(0xAD, ack);
            reply.Bytes.AddRange(Done(0xFD, 0, 0));
            session.Send(reply.Bytes.ToArray());
            session.PacketSize = size;
            return true;
        }

        /// <summary>SQL_BATCH: ALL_HEADERS, then the text in UTF-16.</summary>
        static string Batch(byte[] message)
        {
            int headers = BitConverter.ToInt32(message, 0);
            return Encoding.Unicode.GetString(message, headers, message.Length - headers);
        }

        /// <summary>RPC sp_executesql (ProcID 10): the statement, the definitions, then the @parameters' values as text.</summary>
        static Dictionary<string, string> Rpc(byte[] message, out string text)
        {
            var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            reader.ReadBytes(reader.ReadInt32() - 4);
            // Only sp_executesql, called by its ProcID, is served. Any other procedure throws
            // here, Serve prints the exception and the connection closes. SQL Server would run the
            // procedure or send an error token.
            if (reader.ReadUInt16() != 0xFFFF || reader.ReadUInt16() != 10)
                throw new NotSupportedException("Only sp_executesql is served.");
            reader.ReadUInt16();
            var values = new List<KeyValuePair<string, string>>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                string name = new string(reader.ReadChars(reader.ReadByte()));
                reader.ReadByte();
                byte type = reader.ReadByte();
                values.Add(new KeyValuePair<string, string>(name, Value(reader, type)));
            }
            text = values[0].Value;
            return values.Skip(2).ToDictionary(v => v.Key, v => v.Value);
        }

        /// <summary>
        /// Only nvarchar, varchar, intn and floatn parameters are read. Any other type, such as
        /// decimal or datetime, throws and ends the connection, while SQL Server accepts them.
        /// </summary>
        static string Value(BinaryReader reader, byte type)
        {
            if (type == 0xE7 || type == 0xA7)
            {
                int max = reader.ReadUInt16();
                reader.ReadBytes(5);
                Encoding encoding = type == 0xE7 ? Encoding.Unicode : Encoding.Default;
                if (max != 0xFFFF)
                {
                    int length = reader.ReadUInt16();
                    return length == 0xFFFF ? null : encoding.GetString(reader.ReadBytes(length));
                }
                if (reader.ReadUInt64() == ulong.MaxValue) return null;
                var bytes = new List<byte>();
                for (int chunk; (chunk = reader.ReadInt32()) != 0;) bytes.AddRange(reader.ReadBytes(chunk));
                return encoding.GetString(bytes.ToArray());
            }
            if (type == 0x26 || type == 0x6D)
            {
                reader.ReadByte();
                int length = reader.ReadByte();
                if (length == 0) return null;
                byte[] bytes = reader.ReadBytes(length);
                if (type == 0x6D) return (length == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0)).ToString(CultureInfo.InvariantCulture);
                return (length == 1 ? bytes[0] : length == 2 ? BitConverter.ToInt16(bytes, 0) : length == 4 ? BitConverter.ToInt32(bytes, 0) : BitConverter.ToInt64(bytes, 0)).ToString();
            }
            throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not served.");
        }

        /// <summary>T-SQL to SQLite, outside quoted text: + joins text. Inside it: date literals become yyyy-MM-dd.</summary>
        static string Translate(string text) =>
            Regex.Replace(text, @"'(?:[^']|'')*'|\+", m => m.Value == "+" ? "||" : "'" + Date(m.Value.Substring(1, m.Value.Length - 2)) + "'");

        static readonly string[] DateFormats = { "yyyy/M/d", "yyyy-M-d", "M/d/yyyy", "M-d-yyyy", "d-MMM-yyyy", "yyyyMMdd" };

        /// <summary>
        /// Every quoted literal in one of these date forms is rewritten, even one meant as plain
        /// text. For example, '1/2/2020' stored into an nvarchar column is kept as '2020-01-02'.
        /// SQL Server keeps such text as written.
        /// </summary>
        static string Date(string literal) =>
            Regex.IsMatch(literal, @"^(\d{4}[/-]\d{1,2}[/-]\d{1,2}|\d{1,2}[/-]\d{1,2}[/-]\d{4}|\d{1,2}-[A-Za-z]{3}-\d{4})$")
            && DateTime.TryParseExact(literal, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)
                ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : literal;

        static byte[] Execute(SqliteConnection sqlite, string text, Dictionary<string, string> parameters, bool rpc)
        {
            var reply = new TokenWriter();
            byte done = rpc ? (byte)0xFF : (byte)0xFD, final = rpc ? (byte)0xFE : (byte)0xFD;
            try
            {
                // Each + outside quotes becomes SQLite's ||, so numbers are joined as text too.
                // For example, 1 + 2 gives '12' here, where SQL Server adds and gives 3.
                using (var command = new SqliteCommand(Translate(text), sqlite))
                {
                    foreach (var parameter in parameters)
                        command.Parameters.Add(new SqliteParameter(parameter.Key, (object)parameter.Value ?? DBNull.Value));
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount == 0) continue;
                            int count = reply.ResultSet(reader);
                            reply.Bytes.AddRange(Done(done, 0x11, count, 0xC1));
                        }
                        while (reader.NextResult());
                        if (reader.RecordsAffected >= 0) reply.Bytes.AddRange(Done(done, 0x11, reader.RecordsAffected));
                    }
                }
                if (rpc) reply.Bytes.AddRange(new byte[] { 0x79, 0, 0, 0, 0 });
                reply.Bytes.AddRange(Done(final, 0, 0));
            }
            catch (SqliteException e)
            {
                var error = new TokenWriter();
                Match exists = Regex.Match(e.Message, @"table (\S+) already exists");
                // Apart from "table ... already exists", which maps to 2714, every SQLite failure
                // comes back as error 50000 with SQLite's own message. SQL Server sends its
                // specific error numbers and texts.
                error.Error(exists.Success ? 2714 : 50000, 16, exists.Success ? "There is already an object named '" + exists.Groups[1].Value + "' in the database." : e.Message.Replace("\r\n", " "));
                error.Bytes.AddRange(Done(final, 0x02, 0));
                return error.Bytes.ToArray();
            }
            return reply.Bytes.ToArray();
        }

        /// <summary>DONE, DONEPROC or DONEINPROC; the client counts rows affected only when the command is not a SELECT (0xC1).</summary>
        static byte[] Done(byte token, ushort status, long count, byte command = 0)
        {
            var bytes = new List<byte> { token };
            bytes.AddRange(BitConverter.GetBytes(status));
            bytes.AddRange(new byte[] { command, 0 });
            bytes.AddRange(BitConverter.GetBytes(count));
            return bytes.ToArray();
        }

        sealed class TokenWriter
        {
            public readonly List<byte> Bytes = new List<byte>();

            public byte[] BVarChar(string text) => new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();

            public void Token(byte token, List<byte> data)
            {
                Bytes.Add(token);
                Bytes.AddRange(BitConverter.GetBytes((ushort)data.Count));
                Bytes.AddRange(data);
            }

            public void EnvChange(byte type, byte[] newValue, byte[] oldValue) =>
                Token(0xE3, new[] { type }.Concat(newValue).Concat(oldValue).ToList());

            public void Error(int number, byte severity, string text)
            {
                var data = new List<byte>(BitConverter.GetBytes(number)) { 1, severity };
                data.AddRange(BitConverter.GetBytes((ushort)text.Length));
                data.AddRange(Encoding.Unicode.GetBytes(text));
                data.AddRange(BVarChar("127.0.0.1"));
                data.Add(0);
                data.AddRange(BitConverter.GetBytes(1));
                Token(0xAA, data);
            }

            enum Kind { Text, Integer, Real, Date }

            /// <summary>
            /// COLMETADATA and the rows. A column's type comes from its declared type, or from its values for an
            /// expression: whole numbers are bigint, other numbers float, yyyy-MM-dd text datetime, the rest nvarchar.
            /// </summary>
            public int ResultSet(SqliteDataReader reader)
            {
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = reader.IsDBNull(i) ? null : reader.GetDataTypeName(i).IndexOf("date", StringComparison.OrdinalIgnoreCase) >= 0 ? reader.GetString(i) : reader.GetValue(i);
                    rows.Add(row);
                }
                var kinds = new Kind[reader.FieldCount];
                Bytes.Add(0x81);
                Bytes.AddRange(BitConverter.GetBytes((ushort)kinds.Length));
                for (int i = 0; i < kinds.Length; i++)
                {
                    kinds[i] = KindOf(reader.GetDataTypeName(i) ?? "", rows.Select(r => r[i]).Where(v => v != null).ToList());
                    Bytes.AddRange(new byte[] { 0, 0, 0, 0, 0x09, 0 });
                    // Text columns are always described as nvarchar of 8000 bytes with one fixed
                    // collation, whatever size and collation they were declared with. SQL Server
                    // reports each column's own type, size and collation.
                    if (kinds[i] == Kind.Text) Bytes.AddRange(new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 });
                    else Bytes.AddRange(new byte[] { kinds[i] == Kind.Integer ? (byte)0x26 : kinds[i] == Kind.Real ? (byte)0x6D : (byte)0x6F, 8 });
                    Bytes.AddRange(BVarChar(reader.GetName(i)));
                }
                foreach (object[] row in rows)
                {
                    Bytes.Add(0xD1);
                    for (int i = 0; i < row.Length; i++) Write(kinds[i], row[i]);
                }
                return rows.Count;
            }

            static Kind KindOf(string declared, List<object> values)
            {
                declared = declared.ToLowerInvariant();
                if (declared.Contains("date")) return Kind.Date;
                if (Regex.IsMatch(declared, "int")) return Kind.Integer;
                // Numeric, decimal and money columns are sent as float, so the client reads a
                // double. SQL Server sends them as decimal or money, which the client reads as
                // decimal.
                if (Regex.IsMatch(declared, "^(numeric|decimal|float|real|double|money)")) return Kind.Real;
                if (declared != "" || values.Count == 0) return Kind.Text;
                if (values.All(v => v is long || v is int)) return Kind.Integer;
                if (values.All(v => v is long || v is int || v is double || v is decimal)) return Kind.Real;
                if (values.All(v => v is string s && Regex.IsMatch(s, @"^\d{4}-\d{2}-\d{2}$"))) return Kind.Date;
                return Kind.Text;
            }

            void Write(Kind kind, object value)
            {
                if (value == null)
                {
                    if (kind == Kind.Text) Bytes.AddRange(new byte[] { 0xFF, 0xFF });
                    else Bytes.Add(0);
                    return;
                }
                Bytes.Add(8);
                if (kind == Kind.Integer) Bytes.AddRange(BitConverter.GetBytes(Convert.ToInt64(value, CultureInfo.InvariantCulture)));
                else if (kind == Kind.Real) Bytes.AddRange(BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                else if (kind == Kind.Date)
                {
                    DateTime date = DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                    Bytes.AddRange(BitConverter.GetBytes((int)(date.Date - new DateTime(1900, 1, 1)).TotalDays));
                    Bytes.AddRange(BitConverter.GetBytes((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3)));
                }
                else
                {
                    Bytes.RemoveAt(Bytes.Count - 1);
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    Bytes.AddRange(BitConverter.GetBytes((ushort)text.Length));
                    Bytes.AddRange(text);
                }
            }
        }

        /// <summary>T-SQL's len(): the length of a text without its trailing spaces, null for null.</summary>
        [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Len : SqliteFunction
        {
            public override object Invoke(object[] args) => args[0] == null || args[0] is DBNull ? (object)DBNull.Value : Convert.ToString(args[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length;
        }
    }
}
