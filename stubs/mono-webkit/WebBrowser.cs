// Stand-in for Internet Explorer's engine behind System.Windows.Forms.WebBrowser. Mono loads this assembly
// ("mono-webkit", class Mono.WebKit.WebBrowser) when MONO_BROWSER_ENGINE=webkit. It fetches pages over
// HTTP, builds the DOM with AngleSharp and behaves as IE does where TRACES relies on it; no script runs,
// and only images and the text of pages are shown.
// Settings: MONO_WEBKIT_HOSTS="www.tdscpc.gov.in=127.0.0.1:8800,..." sends the https addresses of those
// hosts to a local plain-HTTP server, naming the host in X-Forwarded-Host (the page keeps its original
// address); MONO_WEBKIT_DOWNLOADS is the folder where downloaded files are saved (default ~/Downloads).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        // All browsers of the process share one cookie store, as IE's controls do.
        static readonly CookieContainer Cookies = new CookieContainer();
        static readonly Dictionary<string, string> Hosts = (Environment.GetEnvironmentVariable("MONO_WEBKIT_HOSTS") ?? "")
            .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(h => h.Split('='))
            .ToDictionary(h => h[0].Trim().ToLowerInvariant(), h => h[1].Trim());

        readonly object fetchLock = new object();
        Control control;
        Control view;
        Document document;
        string requestedUrl;
        int generation;
        bool enabled = true;

        public bool Load(IntPtr handle, int width, int height)
        {
            control = Control.FromHandle(handle);
            return control != null;
        }

        public bool Initialized => control != null;
        public IDocument Document => document;
        public INavigation Navigation => this;

        /// <summary>
        /// Shutdown and Stop only advance the generation, so a fetch still queued or running is
        /// dropped when its result comes back; the request itself is not aborted and nothing else
        /// is released, unlike a real engine, which stops the load at once.
        /// </summary>
        public void Shutdown() => Interlocked.Increment(ref generation);
        /// <summary>
        /// Focus, activation and resizing do nothing in this stub; the shown view is docked to fill
        /// the control instead of being sized by the engine.
        /// </summary>
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }

        public void Go(string url) => Start(url, "GET", null);
        /// <summary>
        /// The load flags are ignored here, so a flag such as bypassing the cache changes nothing,
        /// unlike a real engine, which honours them.
        /// </summary>
        public void Go(string url, LoadFlags flags) => Go(url);
        public void Reload() => Reload(ReloadOption.None);
        public void Reload(ReloadOption option)
        {
            // Mono's Control.OnEnabledChanged calls Refresh() each time a dialog disables or enables the window,
            // and WebBrowser.Refresh marks the document not ready before it asks for a reload. IE does neither:
            // such a reload is ignored, and a loaded document is ready again.
            if (control.Enabled != enabled)
            {
                enabled = control.Enabled;
                if (requestedUrl == null && document != null)
                    typeof(WebBrowserBase).GetField("documentReady", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, true);
                return;
            }
            string url = requestedUrl ?? document?.Url;
            if (url != null)
                Start(url, "GET", null);
        }
        public void Stop() => Interlocked.Increment(ref generation);

        void Post(Action action) => control.BeginInvoke(action);

        /// <summary>
        /// Starts a navigation and returns at once. Its events come later on the UI thread; a newer
        /// navigation supersedes it, and fetches run one at a time, so the server sees them in order.
        /// </summary>
        internal void Start(string url, string method, string body)
        {
            if (string.IsNullOrEmpty(url))
                url = "about:blank";
            int current = Interlocked.Increment(ref generation);
            requestedUrl = url;
            Post(() =>
            {
                if (current != generation) return;
                LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, ""));
                StatusChanged?.Invoke(this, new StatusChangedEventArgs("Opening page " + url + "...", 0));
            });
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Response response;
                lock (fetchLock)
                {
                    if (current != generation) return;
                    response = Fetch(url, method, body);
                }
                Post(() => Finish(current, response));
            });
        }

        class Response
        {
            public string Url, ContentType, FileName;
            public byte[] Body;
        }

        static Uri Local(Uri uri)
        {
            return Hosts.TryGetValue(uri.Host.ToLowerInvariant(), out string target)
                ? new Uri("http://" + target + uri.PathAndQuery) : uri;
        }

        static Response Fetch(string url, string method, string body)
        {
            if (url == "about:blank")
                return new Response { Url = url, ContentType = "text/html", Body = new byte[0] };
            try
            {
                var uri = new Uri(url);
                for (int hop = 0; hop < 10; hop++)
                {
                    var request = (HttpWebRequest)WebRequest.Create(Local(uri));
                    request.Method = method;
                    request.AllowAutoRedirect = false;
                    request.Headers["X-Forwarded-Host"] = uri.Host;
                    request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0)";
                    string cookie = Cookies.GetCookieHeader(uri);
                    if (cookie != "")
                        request.Headers[HttpRequestHeader.Cookie] = cookie;
                    if (body != null)
                    {
                        byte[] data = Encoding.UTF8.GetBytes(body);
                        request.ContentType = "application/x-www-form-urlencoded";
                        using (Stream stream = request.GetRequestStream())
                            stream.Write(data, 0, data.Length);
                    }
                    HttpWebResponse response;
                    try { response = (HttpWebResponse)request.GetResponse(); }
                    catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
                    using (response)
                    {
                        string setCookie = response.Headers[HttpResponseHeader.SetCookie];
                        if (setCookie != null)
                            Cookies.SetCookies(uri, setCookie);
                        int status = (int)response.StatusCode;
                        if (status == 301 || status == 302 || status == 303 || status == 307)
                        {
                            uri = new Uri(uri, response.Headers[HttpResponseHeader.Location]);
                            if (status != 307) { method = "GET"; body = null; }
                            continue;
                        }
                        var content = new MemoryStream();
                        using (Stream stream = response.GetResponseStream())
                            stream.CopyTo(content);
                        string disposition = response.Headers["Content-Disposition"] ?? "";
                        int name = disposition.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                        return new Response
                        {
                            Url = uri.ToString(),
                            ContentType = (response.ContentType ?? "text/html").ToLowerInvariant(),
                            FileName = name < 0 ? Path.GetFileName(uri.AbsolutePath) : disposition.Substring(name + 9).Trim('"', ' ', ';'),
                            Body = content.ToArray(),
                        };
                    }
                }
                throw new WebException("Too many redirections.");
            }
            catch (System.Exception e)
            {
                string page = "<html><head><title>The page cannot be displayed</title></head><body>The page cannot be displayed. " + WebUtility.HtmlEncode(e.Message) + "</body></html>";
                return new Response { Url = url, ContentType = "text/html", Body = Encoding.UTF8.GetBytes(page) };
            }
        }

        void Finish(int current, Response response)
        {
            if (current != generation) return;
            requestedUrl = null;
            string type = response.ContentType;
            if (type.StartsWith("image/"))
            {
                document = new Document(this, response.Url, "<html><body><img src=\"" + WebUtility.HtmlEncode(response.Url) + "\"></body></html>");
                Show(new PictureBox { Image = Image.FromStream(new MemoryStream(response.Body)) });
            }
            else if (type.StartsWith("text/html") || type.Contains("xhtml"))
            {
                document = new Document(this, response.Url, Encoding.UTF8.GetString(response.Body));
                ShowText();
            }
            else if (type.StartsWith("text/") || type.Contains("json"))
            {
                // Text and JSON show inline, as IE does once json.reg has given JSON a viewer.
                document = new Document(this, response.Url, "<html><body><pre>" + WebUtility.HtmlEncode(Encoding.UTF8.GetString(response.Body)) + "</pre></body></html>");
                ShowText();
            }
            else
            {
                // Anything else is a download: it is saved, and the page that was shown stays.
                string folder = Environment.GetEnvironmentVariable("MONO_WEBKIT_DOWNLOADS")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(response.FileName)), response.Body);
                if (document == null) return;
                response.Url = document.Url;
            }
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(response.Url));
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(100, 100));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(response.Url));
            if (current == generation)
                StatusChanged?.Invoke(this, new StatusChangedEventArgs("Done", 0));
        }

        void Show(Control content)
        {
            view?.Dispose();
            view = content;
            content.Dock = DockStyle.Fill;
            control.Controls.Add(content);
        }

        void ShowText() => Show(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = document.Text() });

        /// <summary>A click on a link or a form's target="_blank" asks the control for a new window.</summary>
        internal bool NewWindowCancelled() => CreateNewWindow?.Invoke(this, new CreateNewWindowEventArgs(false)) ?? false;

        /// <summary>
        /// Only the declaring class can raise these events, and this one never raises the input,
        /// Focus, Alert, SecurityChanged, ContextMenuShown or NavigationRequested events, whereas a
        /// real engine fires them as the user types, clicks or navigates.
        /// </summary>
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        // Not called by the program.
        public IWindow Window => throw new NotSupportedException();
        public bool Offline { get => false; set => throw new NotSupportedException(); }
        public void Render(byte[] data) => throw new NotSupportedException();
        public void Render(string html) => throw new NotSupportedException();
        public void Render(string html, string uri, string contentType) => throw new NotSupportedException();
        public void ExecuteScript(string script) => throw new NotSupportedException();
        /// <summary>
        /// No history is kept: CanGoBack and CanGoForward stay false and HistoryCount stays 0
        /// however many pages have been visited, unlike IE, which enables back and forward once
        /// there is a page to return to.
        /// </summary>
        public bool CanGoBack => false;
        public bool CanGoForward => false;
        public int HistoryCount => 0;
        public bool Back() => throw new NotSupportedException();
        public bool Forward() => throw new NotSupportedException();
        public void Home() => throw new NotSupportedException();
        public void Go(int index) => throw new NotSupportedException();
        public void Go(int index, bool relative) => throw new NotSupportedException();
    }
}
