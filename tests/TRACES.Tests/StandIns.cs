using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TRACES.Tests
{
    /// <summary>
    /// Starts the stand-ins from stubs/ for one test: the TRACES site on a free port, with the browser
    /// engine pointed at it, and (for TDSPACSQL) the SQL Server stand-in.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public static readonly string Root = FindRoot();
        static readonly string Configuration = new DirectoryInfo(Ui.Folder).Parent.Name;
        public readonly string WorkDir = Ui.NewWorkDir();
        public readonly string SiteLog;
        readonly List<Process> processes = new List<Process>();
        public readonly Dictionary<string, string> Environment = new Dictionary<string, string>();

        static string FindRoot()
        {
            var dir = new DirectoryInfo(Ui.Folder);
            while (!File.Exists(Path.Combine(dir.FullName, "TRACES.csproj"))) dir = dir.Parent;
            return dir.FullName;
        }

        public static string Output(string project) => Path.Combine(Root, "stubs", project, "bin", Configuration, "net48");

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public StandIns()
        {
            // What an earlier test left beside the program: PAN verification files, request history, exports.
            foreach (string file in Directory.GetFiles(Ui.Folder, "*" + LoginTests.Tan + "*").Concat(Directory.GetFiles(Ui.Folder, "PANVerifiedData.xls")))
                File.Delete(file);
            File.Copy(Path.Combine(Root, "stubs", "data", "workbook.xlsx"), Path.Combine(WorkDir, "workbook.xlsx"));
            int port = FreePort();
            SiteLog = Path.Combine(WorkDir, "site.log");
            Start(Path.Combine(Output("traces-site"), "TracesSite.exe"), "\"" + Path.Combine(Root, "stubs", "traces-site", "site.xml") + "\" " + port + " 2", SiteLog);
            string site = "127.0.0.1:" + port;
            Environment["MONO_BROWSER_ENGINE"] = "webkit";
            Environment["MONO_PATH"] = Output("mono-webkit");
            Environment["MONO_WEBKIT_HOSTS"] = "www.tdscpc.gov.in=" + site + ",www.incometaxindiaefiling.gov.in=" + site + ",www1.incometaxindiaefiling.gov.in=" + site;
            Environment["MONO_WEBKIT_DOWNLOADS"] = Path.Combine(WorkDir, "Downloads");
            Environment["TRACES_SITE_LOG"] = SiteLog;
            WaitFor(SiteLog, "listening");
        }

        void Start(string exe, string arguments, string log)
        {
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            var process = Process.Start(start);
            var writer = new StreamWriter(log) { AutoFlush = true };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (writer) writer.WriteLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (writer) writer.WriteLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            processes.Add(process);
        }

        static void WaitFor(string log, string text)
        {
            for (int i = 0; i < 300 && !Read(log).Contains(text); i++)
                System.Threading.Thread.Sleep(100);
        }

        public static string Read(string log)
        {
            using (var stream = new FileStream(log, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        /// <summary>The verification code the site issued last (the site writes each one to its log).</summary>
        public static string Captcha() =>
            Read(System.Environment.GetEnvironmentVariable("TRACES_SITE_LOG")).Split('\n').Select(l => l.Trim()).Last(l => l.Contains(" captcha ")).Split(' ').Last();

        public string Run(string argument, string scenario) => Ui.Run(argument, scenario, WorkDir, Environment);

        /// <summary>A sample database made afresh from its script in stubs/data, as start.sh makes it.</summary>
        static void CreateDatabase(string script, string database) =>
            Process.Start(new ProcessStartInfo("csharp", "-r:Mono.Data.Sqlite -s createdb.cs " + script + " \"" + database + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.Combine(Root, "stubs", "data"),
            }).WaitForExit();

        /// <summary>
        /// The calling program's Access database beside the program, made afresh from its script in stubs/data
        /// (TdsPac or saltds), and the argument that calling program starts TRACES with.
        /// </summary>
        public static string Access(string caller)
        {
            CreateDatabase(caller + ".sql", Path.Combine(Ui.Folder, caller + ".mdb"));
            return "ACCESS~" + caller + ".mdb~~~~~2019-20~" + LoginTests.Tan + "~" + caller + "~";
        }

        /// <summary>
        /// The TdsPac SQL database made afresh from its script in stubs/data, the SQL Server stand-in serving it on a
        /// free port, and the argument TDSPACSQL starts TRACES with (company code 001).
        /// </summary>
        public string Sql()
        {
            string database = Path.Combine(WorkDir, "TdsPacSql.db");
            CreateDatabase("TdsPacSql.sql", database);
            int port = FreePort();
            string log = Path.Combine(WorkDir, "sqlserver.log");
            Start(Path.Combine(Output("sqlserver"), "SqlServer.exe"), "\"" + database + "\" " + port + " sa Tds@2020", log);
            WaitFor(log, "listening");
            return "SQL~TdsPac~127.0.0.1," + port + "~SQL~sa~Tds@2020~2019-20~" + LoginTests.Tan + "~TDSPACSQL~001";
        }

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                try { process.Kill(); } catch (InvalidOperationException) { }
                process.WaitForExit();
            }
        }
    }
}
