// Stand-in for the TRACES web site (https://www.tdscpc.gov.in/app/...) and the e-filing pages that
// CommonModule.WebPageLoad opens, which can't be had here. A plain-HTTP server on 127.0.0.1 with its own
// data (site.xml): deductors, filed statements with their challans and deductees, the PANs it knows and the
// 197 certificates. It does the site's checks (login and verification code, KYC details against the
// statement, repeated requests, PAN and certificate look-ups, statement status) with plain HTML forms.
// Usage: mono TracesSite.exe site.xml [port=8800] [seconds until a requested file is available=5].
// Each verification code it issues is also written to standard output ("captcha <code>").
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace TracesSite
{
    class Session
    {
        public string Captcha, Tan;
        public Request Pending;
    }

    class Request
    {
        public string Number, Tan, Kind, Year, Quarter, Form;
        public DateTime Date;
        public XElement Statement;
    }

    static class Site
    {
        static readonly CultureInfo English = CultureInfo.GetCultureInfo("en-US");
        static readonly Random Random = new Random();
        /// <summary>
        /// Sessions are never removed or timed out here, so a cookie stays logged in until the
        /// process ends. The site itself ends idle sessions.
        /// </summary>
        static readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        static readonly List<Request> Requests = new List<Request>();
        static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            ["conso"] = "NSDL Conso File", ["16a"] = "Form 16A", ["16"] = "Form 16", ["just"] = "Justification Report",
        };
        static XElement data;
        static int availableAfter = 5;

        static void Main(string[] args)
        {
            data = XElement.Load(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 8800;
            if (args.Length > 2) availableAfter = int.Parse(args[2]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Log("listening " + port);
            // Requests are handled one at a time in the order they arrive, on this one thread.
            // That is also why the shared dictionaries need no locking here.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try { Handle(context); }
                catch (Exception e)
                {
                    Log("error " + e.Message);
                    Send(context, Page("Error", "The server could not answer: " + Html(e.Message)), 500);
                }
            }
        }

        static void Log(string line)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
            Console.Out.Flush();
        }

        static string Html(string text) => WebUtility.HtmlEncode(text ?? "");

        static string Page(string title, string body) =>
            "<html><head><title>" + Html(title) + "</title></head><body>" + body + "</body></html>";

        static void Send(HttpListenerContext context, string html, int status = 200) =>
            Send(context, Encoding.UTF8.GetBytes(html), "text/html; charset=utf-8", status);

        static void Send(HttpListenerContext context, byte[] body, string type, int status = 200)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        static void Redirect(HttpListenerContext context, string path)
        {
            context.Response.StatusCode = 302;
            // The Location always names the site's https host, not this plain-HTTP listener. A
            // client reaches this server again only if that host is mapped back to it.
            context.Response.RedirectLocation = "https://www.tdscpc.gov.in" + path;
            context.Response.Close();
        }

        static Dictionary<string, string> Fields(HttpListenerRequest request)
        {
            var fields = new Dictionary<string, string>();
            string query = request.Url.Query.TrimStart('?');
            if (request.HttpMethod == "POST")
                using (var reader = new StreamReader(request.InputStream))
                    query += "&" + reader.ReadToEnd();
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                fields[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
            }
            return fields;
        }

        static Session SessionOf(HttpListenerContext context)
        {
            string id = context.Request.Cookies["JSESSIONID"]?.Value;
            if (id == null || !Sessions.ContainsKey(id))
            {
                id = Guid.NewGuid().ToString("N");
                Sessions[id] = new Session();
                context.Response.AppendHeader("Set-Cookie", "JSESSIONID=" + id + "; Path=/");
            }
            return Sessions[id];
        }

        static void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            // One listener answers for both the e-filing and the TRACES hosts. The host is taken
            // from X-Forwarded-Host when a proxy forwards the request, otherwise from the URL.
            string host = context.Request.Headers["X-Forwarded-Host"] ?? context.Request.Url.Host;
            Log(context.Request.HttpMethod + " " + host + path);
            // Of the e-filing site only the home page and the registration page exist here. Every
            // other e-filing path gets 404.
            if (host.Contains("incometaxindiaefiling"))
            {
                if (path == "/home")
                    Send(context, Page("e-Filing Home Page, Income Tax Department, Government of India", "<h1>e-Filing</h1><a id=\"register\" href=\"https://www1.incometaxindiaefiling.gov.in/e-FilingGS/Registration/RegistrationHome.html?lang=eng\">Register Yourself</a>"));
                else if (path == "/e-FilingGS/Registration/RegistrationHome.html")
                    Send(context, Page("Registration", "<h1>Registration</h1><p>Select the user type to register: Individual, HUF, Company, Tax Deductor and Collector.</p>"));
                else
                    Send(context, Page("Not found", "The page was not found."), 404);
                return;
            }
            Session session = SessionOf(context);
            Dictionary<string, string> fields = Fields(context.Request);
            switch (path)
            {
                case "/app/login.xhtml":
                    if (context.Request.HttpMethod == "POST") Login(context, session, fields);
                    else Send(context, LoginPage(""));
                    return;
                case "/app/srv/GetCaptchaImg":
                    Send(context, Captcha(session), "image/png");
                    return;
                case "/app/logout.xhtml":
                    session.Tan = null;
                    session.Pending = null;
                    Redirect(context, "/app/login.xhtml");
                    return;
                case "/app/":
                    if (session.Tan == null) Redirect(context, "/app/login.xhtml");
                    else Send(context, Page("TRACES : Dashboard", "<h2>Welcome " + Html(Deductor(session.Tan).Attribute("name").Value) + " (" + session.Tan + ")</h2>"));
                    return;
            }
            if (session.Tan == null)
            {
                Send(context, Page("TRACES : Session expired", "<p>Sorry, your current session has expired. Please <a href=\"https://www.tdscpc.gov.in/app/login.xhtml\">login</a> again.</p>"));
                return;
            }
            switch (path)
            {
                case "/app/srv/DownloadServlet": DownloadServlet(context, session, fields); return;
                case "/app/srv/DownloadFile": DownloadFile(context, session, fields); return;
                case "/app/ded/nsdlconsofile.xhtml": Ask(context, session, fields, "conso", "download_conso"); return;
                case "/app/ded/justrepdwnld.xhtml": Ask(context, session, fields, "just", "download_justReport"); return;
                case "/app/ded/download16a.xhtml": AskBulk(context, session, fields, "16a"); return;
                case "/app/ded/download16.xhtml": AskBulk(context, session, fields, "16"); return;
                case "/app/ded/kyc.xhtml": Kyc(context, session, fields); return;
                case "/app/ded/reqstatus.xhtml": RequestStatus(context, session, fields); return;
                case "/app/ded/filedownload.xhtml": FileDownload(context, session, fields); return;
                case "/app/ded/panverify.xhtml": PanVerify(context, fields); return;
                case "/app/ded/197certiverfication.xhtml": Certificates(context, fields); return;
                // This page lists only statements whose filing date, per Filed, lies within the
                // last three months.
                case "/app/ded/prevstmtstatus.xhtml": Send(context, Page("TRACES : Statement Status", StatusTable(Statements(session.Tan).Where(s => Filed(s) >= DateTime.Today.AddMonths(-3))))); return;
                case "/app/ded/stmtstatus.xhtml": StatementStatus(context, session, fields); return;
            }
            Send(context, Page("Not found", "The page was not found."), 404);
        }

        // --- Login and verification code ---

        static string LoginPage(string error) => Page("TRACES : Login",
            "<form id=\"loginForm\" name=\"loginForm\" method=\"post\" action=\"/app/login.xhtml\">" +
            "<span id=\"err_Summary\">" + Html(error) + "</span><br>" +
            "User ID <input type=\"text\" id=\"userId\" name=\"userId\"><br>Password <input type=\"password\" id=\"psw\" name=\"psw\"><br>" +
            "TAN <input type=\"text\" id=\"tanpan\" name=\"tanpan\"><br><img id=\"captchaImg\" src=\"/app/srv/GetCaptchaImg\"><br>" +
            "Verification code <input type=\"text\" id=\"captcha\" name=\"captcha\"><br>" +
            "<input type=\"submit\" id=\"clickLogin\" name=\"clickLogin\" value=\"Login\"></form>");

        static void Login(HttpListenerContext context, Session session, Dictionary<string, string> fields)
        {
            string code = session.Captcha;
            session.Captcha = null;
            if (code == null || !string.Equals(fields["captcha"], code, StringComparison.OrdinalIgnoreCase))
            {
                Send(context, LoginPage("Text entered does not match with image data"));
                return;
            }
            XElement deductor = Deductor(fields["tanpan"]);
            if (deductor == null || deductor.Attribute("user").Value != fields["userId"] || deductor.Attribute("password").Value != fields["psw"])
            {
                Send(context, LoginPage("Invalid User ID / Password / TAN"));
                return;
            }
            session.Tan = deductor.Attribute("tan").Value;
            Redirect(context, "/app/");
        }

        static byte[] Captcha(Session session)
        {
            const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            session.Captcha = new string(Enumerable.Range(0, 5).Select(i => letters[Random.Next(letters.Length)]).ToArray());
            Log("captcha " + session.Captcha);
            using (var image = new Bitmap(150, 50))
            using (Graphics graphics = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericMonospace, 22, FontStyle.Bold))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.WhiteSmoke);
                for (int i = 0; i < 12; i++)
                    graphics.DrawLine(Pens.LightGray, Random.Next(150), Random.Next(50), Random.Next(150), Random.Next(50));
                graphics.DrawString(session.Captcha, font, Brushes.DarkBlue, 8, 8);
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        // --- Data ---

        static XElement Deductor(string tan) => data.Elements("deductor").FirstOrDefault(d => d.Attribute("tan").Value == tan);

        static IEnumerable<XElement> Statements(string tan) => data.Elements("statement").Where(s => s.Attribute("tan").Value == tan);

        static string Attr(XElement element, string name) => element.Attribute(name)?.Value ?? "";

        /// <summary>Filing date: dd/MM/yyyy, or -N for N days before today.</summary>
        static DateTime Filed(XElement statement)
        {
            string filed = Attr(statement, "filed");
            return filed.StartsWith("-") ? DateTime.Today.AddDays(int.Parse(filed)) : DateTime.ParseExact(filed, "dd/MM/yyyy", English);
        }

        static readonly string[] Quarters = { "3", "4", "5", "6" };

        static string QuarterName(string code) => "Q" + (Array.IndexOf(Quarters, code) + 1);

        static string YearName(string year) => year + "-" + (int.Parse(year) + 1).ToString().Substring(2);

        static string Select(string id, IEnumerable<(string value, string text)> options) =>
            "<select id=\"" + id + "\" name=\"" + id + "\"><option value=\"\">Select</option>" +
            string.Concat(options.Select(o => "<option value=\"" + o.value + "\">" + o.text + "</option>")) + "</select>";

        static string YearSelect(string id) => Select(id, Enumerable.Range(2007, 14).Select(y => (y.ToString(), YearName(y.ToString()))));
        static string QuarterSelect(string id) => Select(id, Quarters.Select(q => (q, QuarterName(q))));
        static string FormSelect(string id) => Select(id, new[] { "24Q", "26Q", "27Q", "27EQ" }.Select(f => (f, f)));

        // --- Requests: consolidated file, justification report, Form 16A and Form 16 ---

        static XElement Statement(Session session, string year, string quarter, string form) =>
            Statements(session.Tan).FirstOrDefault(s => Attr(s, "year") == year && Attr(s, "quarter") == QuarterName(quarter) && Attr(s, "form") == form);

        static string ErrorPage(string title, string error) => Page(title, "<span id=\"err_Summary\">" + Html(error) + "</span>");

        static void Ask(HttpListenerContext context, Session session, Dictionary<string, string> fields, string kind, string button)
        {
            string title = "TRACES : Request for " + Kinds[kind];
            if (!fields.ContainsKey(button))
            {
                Send(context, Page(title, "<form method=\"post\"><span id=\"err_Summary\"></span>Financial Year " + YearSelect("finYr") +
                    " Quarter " + QuarterSelect("qrtr") + " Form Type " + FormSelect("frmType") +
                    " <input type=\"submit\" id=\"" + button + "\" name=\"" + button + "\" value=\"Go\"></form>"));
                return;
            }
            XElement statement = Statement(session, fields["finYr"], fields["qrtr"], fields["frmType"]);
            if (statement == null)
            {
                Send(context, ErrorPage(title, "No statement has been filed for the selected input criteria"));
                return;
            }
            Request earlier = Requests.FirstOrDefault(r => r.Tan == session.Tan && r.Kind == kind && r.Year == fields["finYr"] && r.Quarter == fields["qrtr"] && r.Form == fields["frmType"]);
            if (earlier != null)
            {
                Send(context, Page(title, "<p>Request for   " + Kinds[kind] + " has already been submitted for the selected input criteria. Request Number is  " + earlier.Number + ".</p>"));
                return;
            }
            session.Pending = new Request { Tan = session.Tan, Kind = kind, Year = fields["finYr"], Quarter = fields["qrtr"], Form = fields["frmType"], Statement = statement };
            Send(context, KycIntro(title));
        }

        static void AskBulk(HttpListenerContext context, Session session, Dictionary<string, string> fields, string kind)
        {
            string title = "TRACES : Download " + Kinds[kind];
            if (fields.ContainsKey("j_id1972728517_7cc7de5f"))
            {
                Request pending = session.Pending;
                if (pending == null || pending.Kind != kind)
                {
                    Send(context, ErrorPage(title, "Please select the financial year, quarter and form type"));
                    return;
                }
                if (Requests.Any(r => r.Tan == session.Tan && r.Kind == kind && r.Year == pending.Year && r.Quarter == pending.Quarter && r.Form == pending.Form && !Available(r)))
                {
                    Send(context, Page(title, "<p>Request for bulk PANs has already been submitted. New request can be submitted only after the existing request is processed. Request for individual PANs can be submitted if there is no pending request for the same.</p>"));
                    return;
                }
                Send(context, KycIntro(title));
                return;
            }
            if (!fields.ContainsKey("bulkGo"))
            {
                Send(context, Page(title, "<form method=\"post\"><span id=\"err_Summary\"></span>Financial Year " + YearSelect("bulkfinYr") +
                    (kind == "16a" ? " Quarter " + QuarterSelect("bulkquarter") + " Form Type " + Select("bulkformType", new[] { "26Q", "27Q", "27EQ" }.Select(f => (f, f))) : "") +
                    " <input type=\"submit\" id=\"bulkGo\" name=\"bulkGo\" value=\"Go\"></form>"));
                return;
            }
            string quarter = kind == "16a" ? fields["bulkquarter"] : "6", form = kind == "16a" ? fields["bulkformType"] : "24Q";
            XElement statement = Statement(session, fields["bulkfinYr"], quarter, form);
            if (statement == null)
            {
                Send(context, ErrorPage(title, "No statement has been filed for the selected input criteria"));
                return;
            }
            session.Pending = new Request { Tan = session.Tan, Kind = kind, Year = fields["bulkfinYr"], Quarter = quarter, Form = form, Statement = statement };
            int pans = statement.Descendants("deductee").Select(d => Attr(d, "pan")).Distinct().Count();
            Send(context, Page(title, "<form method=\"post\"><p>" + Kinds[kind] + " for " + form + " " + QuarterName(quarter) + " " + YearName(fields["bulkfinYr"]) +
                ": " + pans + " PANs</p><input type=\"submit\" id=\"j_id1972728517_7cc7de5f\" name=\"j_id1972728517_7cc7de5f\" value=\"Submit Request\"></form>"));
        }

        static string KycIntro(string title) => Page(title,
            "<form method=\"post\" action=\"/app/ded/kyc.xhtml\"><input type=\"hidden\" id=\"kycentryfrm\" name=\"kycentryfrm\" value=\"\">" +
            "<p>Validate the Key Your Deductor details of the statement</p><input type=\"radio\" id=\"search2\" name=\"kycType\" value=\"statement\"> Statement details " +
            "<input type=\"submit\" id=\"normalkyc\" name=\"normalkyc\" value=\"Proceed\"></form>");

        static string KycForm(string error, Dictionary<string, string> fields) => Page("TRACES : KYC Validation",
            "<form method=\"post\" action=\"/app/ded/kyc.xhtml\"><span id=\"err_Summary\">" + Html(error) + "</span><br>" +
            string.Concat(new[] { "token", "bsr", "dtoftaxdep", "csn", "chlnamt", "pan1", "amt1", "pan2", "amt2", "pan3", "amt3" }
                .Select(f => f + " <input type=\"text\" id=\"" + f + "\" name=\"" + f + "\" value=\"" + Html(fields.TryGetValue(f, out string v) ? v : "") + "\"><br>")) +
            "<input type=\"submit\" id=\"clickKYC\" name=\"clickKYC\" value=\"Submit\"></form>");

        static void Kyc(HttpListenerContext context, Session session, Dictionary<string, string> fields)
        {
            Request pending = session.Pending;
            if (pending == null)
            {
                Send(context, ErrorPage("TRACES : KYC Validation", "Please submit the request again"));
                return;
            }
            if (!fields.ContainsKey("clickKYC"))
            {
                if (fields.TryGetValue("kycentryfrm", out string entry) && entry == "NORMAL_KYC" && fields.ContainsKey("kycType"))
                    Send(context, KycForm("", new Dictionary<string, string>()));
                else
                    Send(context, ErrorPage("TRACES : KYC Validation", "Please select the KYC option"));
                return;
            }
            string error = KycError(pending.Statement, fields);
            if (error != null)
            {
                Send(context, KycForm(error, fields));
                return;
            }
            string number;
            // Request numbers are random eight-digit numbers, 10000000 to 99999999, drawn again
            // until unused. They say nothing about order or date, unlike numbers issued in
            // sequence.
            do number = Random.Next(10000000, 100000000).ToString();
            while (Requests.Any(r => r.Number == number));
            pending.Number = number;
            pending.Date = DateTime.Now;
            Requests.Add(pending);
            session.Pending = null;
            Log("request " + number + " " + pending.Kind + " " + pending.Form + " " + QuarterName(pending.Quarter) + " " + pending.Year);
            Send(context, Page("TRACES : KYC Validation", "<p>KYC details validated.</p><a id=\"redirect\" href=\"/app/ded/reqstatus.xhtml?reqNo=" + number + "\">Continue</a>"));
        }

        static decimal Amount(string text) => decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal amount) ? amount : -1;

        /// <summary>The KYC details must be the statement's token and one of its challans, with deductees of that challan.</summary>
        static string KycError(XElement statement, Dictionary<string, string> fields)
        {
            string Field(string name) => fields.TryGetValue(name, out string value) ? value.Trim() : "";
            if (Field("token") != Attr(statement, "token"))
                return "Token number does not match with the statement";
            DateTime.TryParseExact(Field("dtoftaxdep"), "dd-MMM-yyyy", English, DateTimeStyles.None, out DateTime deposited);
            XElement challan = statement.Elements("challan").FirstOrDefault(c => Attr(c, "bsr") == Field("bsr") && Attr(c, "serial") == Field("csn")
                && DateTime.ParseExact(Attr(c, "date"), "dd/MM/yyyy", English) == deposited && Amount(Attr(c, "amount")) == Amount(Field("chlnamt")));
            if (challan == null)
                return "Challan details do not match with the statement";
            var pans = new[] { 1, 2, 3 }.Where(i => Field("pan" + i) != "").ToList();
            if (pans.Count == 0 && challan.Elements("deductee").Any())
                return "Please enter PAN and amount deducted";
            foreach (int i in pans)
                if (!challan.Elements("deductee").Any(d => Attr(d, "pan") == Field("pan" + i).ToUpperInvariant() && Amount(Attr(d, "amount")) == Amount(Field("amt" + i))))
                    return "PAN " + Field("pan" + i) + " and amount deducted do not match with the challan";
            return null;
        }

        static void RequestStatus(HttpListenerContext context, Session session, Dictionary<string, string> fields)
        {
            Request request = Requests.FirstOrDefault(r => r.Tan == session.Tan && r.Number == (fields.TryGetValue("reqNo", out string n) ? n : ""));
            if (request == null)
                Send(context, ErrorPage("TRACES : Request", "Request not found"));
            else
                Send(context, Page("TRACES : Request", "<p>Request for    " + Kinds[request.Kind] + " has been submitted. Request Number is  " + request.Number + ".</p>"));
        }

        // --- Downloads ---

        static bool Available(Request request) => DateTime.Now >= request.Date.AddSeconds(availableAfter);

        static void FileDownload(HttpListenerContext context, Session session, Dictionary<string, string> fields)
        {
            var rows = new StringBuilder("<tr class=\"jqgfirstrow\">" + string.Concat(Enumerable.Repeat("<td></td>", 13)) + "</tr>");
            if (fields.ContainsKey("search3"))
                foreach (Request r in Requests.Where(r => r.Tan == session.Tan).OrderByDescending(r => r.Date))
                    rows.Append("<tr role=\"row\" tabindex=\"-1\">" + string.Concat(new[]
                    {
                        r.Date.ToString("dd-MMM-yyyy", English), r.Number, YearName(r.Year), QuarterName(r.Quarter), r.Form, Kinds[r.Kind],
                        Available(r) ? "Available" : "Submitted", Available(r) ? "" : "Under process", r.Tan + "_" + r.Number + ".txt", Available(r) ? "N" : "Y", r.Year, r.Quarter, "",
                    }.Select(c => "<td>" + Html(c) + "</td>")) + "</tr>");
            Send(context, Page("TRACES : Requested Downloads",
                "<form method=\"post\"><input type=\"submit\" id=\"search3\" name=\"search3\" value=\"View All\"></form>" +
                "<table><tr><th>Requisition Date</th><th>Requisition No.</th><th>Financial Year</th><th>Quarter</th><th>Form Type</th><th>Download Type</th><th>Download Status</th><th>Remarks</th></tr></table>" +
                "<table id=\"reqList\">" + rows + "</table>"));
        }

        static Request Downloadable(Session session, Dictionary<string, string> fields) =>
            Requests.FirstOrDefault(r => r.Tan == session.Tan && fields.TryGetValue("reqNo", out string n) && r.Number == n && Available(r));

        static void DownloadServlet(HttpListenerContext context, Session session, Dictionary<string, string> fields)
        {
            Request request = Downloadable(session, fields);
            string json = request == null
                ? "[{\"error\":\"" + (fields.ContainsKey("reqNo") ? "The file of this request is not available" : "Request number is required") + "\"}]"
                : "[{\"success\":\"https://www.tdscpc.gov.in/app/srv/DownloadFile?reqNo=" + request.Number + "\"}]";
            Send(context, Encoding.UTF8.GetBytes(json), "application/json");
        }

        static void DownloadFile(HttpListenerContext context, Session session, Dictionary<string, string> fields)
        {
            Request request = Downloadable(session, fields);
            if (request == null)
            {
                Send(context, ErrorPage("TRACES : Download", "The file of this request is not available"));
                return;
            }
            XElement s = request.Statement;
            // The file has only a header line, then a CD line per challan followed by a DD line
            // per deductee, all taken from site.xml.
            var file = new StringBuilder(Kinds[request.Kind] + "^" + request.Tan + "^" + YearName(request.Year) + "^" + QuarterName(request.Quarter) + "^" + request.Form + "^" + Attr(s, "token") + "\r\n");
            foreach (XElement challan in s.Elements("challan"))
            {
                file.Append("CD^" + Attr(challan, "serial") + "^" + Attr(challan, "bsr") + "^" + Attr(challan, "date") + "^" + Attr(challan, "amount") + "\r\n");
                foreach (XElement deductee in challan.Elements("deductee"))
                    file.Append("DD^" + Attr(deductee, "pan") + "^" + Attr(deductee, "amount") + "\r\n");
            }
            context.Response.AppendHeader("Content-Disposition", "attachment; filename=" + request.Tan + "_" + request.Number + ".txt");
            Send(context, Encoding.UTF8.GetBytes(file.ToString()), "application/octet-stream");
        }

        // --- PAN verification, 197 certificates, statement status ---

        static void PanVerify(HttpListenerContext context, Dictionary<string, string> fields)
        {
            string message = "", name = "", status = "";
            if (fields.ContainsKey("clickGo1"))
            {
                string number = fields["pannumber"].Trim().ToUpperInvariant();
                XElement pan = data.Elements("pan").FirstOrDefault(p => Attr(p, "number") == number);
                if (fields["frmType1"] == "") message = "Please select the form type";
                else if (pan == null) message = "No record found for the PAN " + number;
                else { name = Attr(pan, "name"); status = Attr(pan, "status"); }
            }
            Send(context, Page("TRACES : PAN Verification",
                "<form method=\"post\">PAN <input type=\"text\" id=\"pannumber\" name=\"pannumber\"> Form Type " + FormSelect("frmType1") +
                " <input type=\"submit\" id=\"clickGo1\" name=\"clickGo1\" value=\"Go\"></form><span id=\"message\">" + Html(message) + "</span>" +
                "<table><tr><td>Name</td><td><span id=\"name\">" + Html(name) + "</span></td></tr><tr><td>Status</td><td><span id=\"status\">" + Html(status) + "</span></td></tr></table>"));
        }

        static void Certificates(HttpListenerContext context, Dictionary<string, string> fields)
        {
            string message = "";
            var rows = new StringBuilder("<tr class=\"jqgfirstrow\">" + string.Concat(Enumerable.Repeat("<td></td>", 13)) + "</tr>");
            if (fields.ContainsKey("clickGo"))
            {
                string pan = fields["deducteePan"].Trim().ToUpperInvariant();
                var found = data.Elements("certificate").Where(c => Attr(c, "pan") == pan && Attr(c, "year") == fields["financialYear"]).ToList();
                if (found.Count == 0) message = "No certificate found for the PAN " + pan + " in the financial year";
                int row = 0;
                foreach (XElement c in found)
                    rows.Append("<tr role=\"row\" tabindex=\"-1\">" + string.Concat(new[]
                    {
                        (++row).ToString(), Attr(c, "number"), YearName(Attr(c, "year")), pan, Attr(c, "name"), Attr(c, "from"), Attr(c, "cancelled"), Attr(c, "to"),
                        Attr(c, "section"), Attr(c, "nature"), Attr(c, "rate"), Attr(c, "limit"), Attr(c, "consumed"),
                    }.Select(v => "<td>" + (v == "" ? "&nbsp;" : Html(v)) + "</td>")) + "</tr>");
            }
            Send(context, Page("TRACES : 197 Certificate Verification",
                "<form method=\"post\"><span id=\"err_Summary\"></span>PAN <input type=\"text\" id=\"deducteePan\" name=\"deducteePan\"> Financial Year " + YearSelect("financialYear") +
                " <input type=\"submit\" id=\"clickGo\" name=\"clickGo\" value=\"Go\"></form><span id=\"message\">" + Html(message) + "</span>" +
                "<table id=\"certiVerifyTab\">" + rows + "</table>"));
        }

        static string StatusTable(IEnumerable<XElement> statements)
        {
            var rows = new StringBuilder("<tr class=\"jqgfirstrow\">" + string.Concat(Enumerable.Repeat("<td></td>", 10)) + "</tr>");
            foreach (XElement s in statements)
                rows.Append("<tr role=\"row\" tabindex=\"-1\">" + string.Concat(new[]
                {
                    Attr(s, "token"), Attr(s, "type"), YearName(Attr(s, "year")), Attr(s, "quarter"), Attr(s, "form"), Filed(s).ToString("dd-MMM-yyyy", English),
                    Attr(s, "status"), Filed(s).AddDays(10).ToString("dd-MMM-yyyy", English), Attr(s, "remarks"), Attr(s, "token"),
                }.Select(v => "<td>" + (v == "" ? "&nbsp;" : Html(v)) + "</td>")) + "</tr>");
            return "<table id=\"stmtFiledStatusTab\">" + rows + "</table>";
        }

        static void StatementStatus(HttpListenerContext context, Session session, Dictionary<string, string> fields)
        {
            IEnumerable<XElement> found = Enumerable.Empty<XElement>();
            if (fields.ContainsKey("clickGo"))
                found = Statements(session.Tan).Where(s => Attr(s, "year") == fields["financialYear"] && Attr(s, "quarter") == QuarterName(fields["quarter"]) && Attr(s, "form") == fields["formType"]);
            Send(context, Page("TRACES : Statement Status",
                "<form id=\"stmtFiledStatus\" name=\"stmtFiledStatus\" method=\"post\">Financial Year " + YearSelect("financialYear") + " Quarter " + QuarterSelect("quarter") +
                " Form Type " + FormSelect("formType") + " <input type=\"submit\" id=\"clickGo\" name=\"clickGo\" value=\"Go\"></form>" + StatusTable(found)));
        }
    }
}
