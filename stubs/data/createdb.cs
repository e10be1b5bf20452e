// Creates a sample database of the stand-ins (an "Access" database of the OLE DB stand-in, or the SQL Server
// stand-in's data) as a SQLite file from a SQL script: csharp -r:Mono.Data.Sqlite -s createdb.cs <script.sql> <database>
using System.IO;
using Mono.Data.Sqlite;

File.Delete(Args[1]);
using (var connection = new SqliteConnection("Data Source=" + Args[1]))
{
    connection.Open();
    using (var command = new SqliteCommand(File.ReadAllText(Args[0]), connection))
        command.ExecuteNonQuery();
}
