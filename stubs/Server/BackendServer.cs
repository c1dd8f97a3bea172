// Stand-in of the app's backend (stubs/Server): the HTTP host. The real backend can't be had; this serves the
// endpoints the app calls (see Endpoints.cs) from state in memory. Tests start it in their own process with
// BackendServer.StartOnFreePort() and stop it with Stop()/Dispose().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MidaDex.Server
{
    /// <summary>An answer other than success, given as a status code and a plain-text message.</summary>
    public sealed class HttpError : Exception
    {
        public int Status { get; }

        public HttpError(int status, string message) : base(message)
        {
            Status = status;
        }
    }

    /// <summary>One request and its answer.</summary>
    public sealed class Call
    {
        private readonly HttpListenerContext _Context;
        private readonly Dictionary<string, string> _Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal Call(HttpListenerContext context, string path, string baseUrl)
        {
            _Context = context;
            Path = path;
            BaseUrl = baseUrl;
            string raw = context.Request.RawUrl ?? string.Empty;
            int question = raw.IndexOf('?');
            if (question >= 0)
            {
                // Percent-decoding only: a literal '+' (e.g. in an e-mail address) stays a '+'.
                foreach (var pair in raw.Substring(question + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int equals = pair.IndexOf('=');
                    string name = Uri.UnescapeDataString(equals < 0 ? pair : pair.Substring(0, equals));
                    _Query[name] = equals < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(equals + 1));
                }
            }
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                Body = reader.ReadToEnd();
            }
        }

        public string Method => _Context.Request.HttpMethod;
        public string Path { get; }
        public string Body { get; }
        /// <summary>The server's own address as the client reached it, ending in '/': links in answers start with it.</summary>
        public string BaseUrl { get; }
        public int StatusCode { get; private set; }

        /// <summary>A query value, or null when absent or empty.</summary>
        public string Query(string name) => _Query.TryGetValue(name, out var value) && value.Length > 0 ? value : null;

        public string RequiredQuery(string name) => Query(name) ?? throw new HttpError(400, $"Query parameter '{name}' is required.");

        public Guid GuidQuery(string name) =>
            Guid.TryParse(RequiredQuery(name), out var id) ? id : throw new HttpError(400, $"Query parameter '{name}' is not a GUID.");

        /// <summary>True/False in any case, or 1/0.</summary>
        public bool BoolQuery(string name)
        {
            string value = Query(name);
            return value != null && (value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "1");
        }

        /// <summary>The body read as JSON into T; an empty or unreadable body is a 400.</summary>
        public T JsonBody<T>() where T : class
        {
            if (string.IsNullOrWhiteSpace(Body)) throw new HttpError(400, "A JSON body is required.");
            try
            {
                return MidaDex.Server.Json.Read<T>(Body) ?? throw new HttpError(400, "A JSON body is required.");
            }
            catch (Newtonsoft.Json.JsonException e)
            {
                throw new HttpError(400, "The body is not valid JSON: " + e.Message);
            }
        }

        public void Json(object value, int status = 200) => Send(status, "application/json; charset=utf-8", MidaDex.Server.Json.Write(value));

        public void Text(string text, int status = 200, string contentType = "text/plain; charset=utf-8") => Send(status, contentType, text);

        /// <summary>A status without a body (200, 204, 205).</summary>
        public void Status(int status) => Send(status, null, null);

        public void Bytes(byte[] bytes, string contentType) => Send(200, contentType, bytes);

        private void Send(int status, string contentType, object content)
        {
            StatusCode = status;
            var response = _Context.Response;
            response.StatusCode = status;
            byte[] bytes = content is string text ? Encoding.UTF8.GetBytes(text) : content as byte[] ?? new byte[0];
            if (contentType != null) response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            if (bytes.Length > 0) response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }
    }

    /// <summary>
    /// The backend stand-in: an HttpListener on <see cref="Url"/> serving the app's endpoints.
    /// Mail can't be sent: login PINs and export requests are written to the console writer.
    /// </summary>
    public sealed partial class BackendServer : IDisposable
    {
        public const string DefaultUrl = "http://127.0.0.1:5080/";

        private readonly HttpListener _Listener = new HttpListener();
        private readonly Dictionary<string, Dictionary<string, Action<Call>>> _Routes =
            new Dictionary<string, Dictionary<string, Action<Call>>>(StringComparer.OrdinalIgnoreCase);
        private readonly Store _Store = new Store();
        private readonly string _PrefixPath;
        private Thread _Thread;

        /// <param name="url">The prefix to listen on, e.g. http://127.0.0.1:5080/ (a trailing '/' is added if missing).</param>
        /// <param name="console">Where PINs, exports and the request log go; the console when null.</param>
        public BackendServer(string url = DefaultUrl, TextWriter console = null)
        {
            Url = url.EndsWith("/") ? url : url + "/";
            Console = TextWriter.Synchronized(console ?? System.Console.Out);
            _PrefixPath = "/" + string.Join("/", Url.Split('/').Skip(3));
            _Listener.Prefixes.Add(Url);
            RegisterRoutes();
        }

        public string Url { get; }

        public TextWriter Console { get; }

        /// <summary>The server's clock (UTC). Weather, PIN expiry and notifications follow it; tests may move it.</summary>
        public Func<DateTime> UtcNow { get; set; } = () => DateTime.UtcNow;

        /// <summary>Starts a server on a free port of 127.0.0.1.</summary>
        public static BackendServer StartOnFreePort(TextWriter console = null)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new BackendServer($"http://127.0.0.1:{port}/", console);
            server.Start();
            return server;
        }

        public void Start()
        {
            _Listener.Start();
            _Thread = new Thread(Listen) { IsBackground = true, Name = "BackendServer" };
            _Thread.Start();
        }

        public void Stop()
        {
            if (!_Listener.IsListening) return;
            _Listener.Stop();
            _Listener.Close();
            _Thread?.Join(2000);
        }

        public void Dispose() => Stop();

        private void Listen()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _Listener.GetContext();
                }
                catch (Exception) when (!_Listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            Call call = null;
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                path = path.StartsWith(_PrefixPath) ? path.Substring(_PrefixPath.Length) : path;
                string baseUrl = $"{context.Request.Url.Scheme}://{context.Request.Url.Authority}{_PrefixPath}";
                call = new Call(context, path.Trim('/'), baseUrl);
                try
                {
                    lock (_Store)
                    {
                        Route(call);
                    }
                }
                catch (HttpError e)
                {
                    call.Text(e.Message, e.Status);
                }
                catch (Exception e)
                {
                    call.Text(e.Message, 500);
                    Console.WriteLine(e);
                }
                Console.WriteLine($"{call.Method} /{call.Path} -> {call.StatusCode}");
            }
            catch (Exception e)
            {
                Console.WriteLine("[server] request failed: " + e.Message);
                try { context.Response.Abort(); } catch (Exception) { }
            }
        }

        private void Route(Call call)
        {
            if (_Routes.TryGetValue(call.Path, out var byMethod))
            {
                if (!byMethod.TryGetValue(call.Method, out var handler))
                    throw new HttpError(405, $"/{call.Path} answers {string.Join(", ", byMethod.Keys)}.");
                handler(call);
                return;
            }
            if (call.Path.StartsWith("static/", StringComparison.OrdinalIgnoreCase) && call.Method == "GET")
            {
                StaticContent(call);
                return;
            }
            throw new HttpError(404, $"No endpoint /{call.Path}.");
        }

        /// <summary>Adds a handler for a path (relative to the prefix) and one or more methods.</summary>
        private void Map(string path, Action<Call> handler, params string[] methods)
        {
            if (!_Routes.TryGetValue(path, out var byMethod))
                _Routes[path] = byMethod = new Dictionary<string, Action<Call>>(StringComparer.OrdinalIgnoreCase);
            foreach (var method in methods) byMethod[method] = handler;
        }

        /// <summary>The paths served, with their methods (Config.xml names them).</summary>
        public IEnumerable<string> Endpoints => _Routes.OrderBy(r => r.Key).Select(r => $"{string.Join("|", r.Value.Keys)} /{r.Key}");

        /// <summary>The premium codes the server accepts, with the number of fields each grants.</summary>
        public IEnumerable<string> PremiumCodes => _Store.PremiumCodes.Select(p => $"{p.Key} ({p.Value} fields)");
    }
}
