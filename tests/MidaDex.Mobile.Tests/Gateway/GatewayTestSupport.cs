/*
 * Provides the fakes that the HTTP gateway tests wire together: a type-to-factory locator, an item
 * request and response pair, and a local HTTP server for the requests to reach. A request's URL is
 * the static base address plus its path, with the email added as a query parameter, so tests set
 * that static base to the server's address before sending anything. The server looks up its answer
 * by absolute path and queues every query string it receives, so a test can check exactly what
 * went over the wire.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SydeLio.Creational;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Tests.Gateway
{
    /// <summary>
    /// A dictionary-backed service locator for the gateway tests (the app uses MvvmCross's IoC).
    /// </summary>
    internal class TestServiceLocator : IServiceLocator
    {
        /// <summary>
        /// Each registration replaces any earlier one for the same type, and resolving an
        /// unregistered type throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        private readonly Dictionary<Type, Func<object>> _Factories = new Dictionary<Type, Func<object>>();

        public T Resolve<T>() where T : class => (T)_Factories[typeof(T)]();

        public void Register<T, T2>() where T : class where T2 : class, T
        {
            // The Lazy makes this registration a singleton: the instance is created on the first
            // Resolve, and that same object is returned every time after.
            var instance = new Lazy<T2>(Activator.CreateInstance<T2>);
            _Factories[typeof(T)] = () => instance.Value;
        }

        public void Register<T>(Func<T> creatorFunc) where T : class => _Factories[typeof(T)] = creatorFunc;

        /// <summary>
        /// Unlike the other Register overload, this creates a new instance on every Resolve.
        /// </summary>
        public void RegisterType<T, T2>() where T : class where T2 : class, T => _Factories[typeof(T)] = Activator.CreateInstance<T2>;
    }

    public class ItemDto
    {
        public string Name { get; set; }

        public int Count { get; set; }
    }

    public interface IItemRequest : IRequest
    {
        string Path { get; set; }

        string Email { get; set; }
    }

    public interface IItemResponse : IResponse<ItemDto>
    {
    }

    public class ItemHttpRequest : BaseHttpRequest, IItemRequest
    {
        /// <summary>
        /// Static, so every request and every test share it; it must be set before a request is
        /// sent.
        /// </summary>
        public static string BaseUrl;

        public string Path { get; set; }

        public string Email { get; set; }

        protected override string GetUrlInternal() => (BaseUrl + Path).AddUrlParameter("email", Email);
    }

    public class ItemHttpResponse : BaseHttpResponse<ItemDto>, IItemResponse
    {
    }

    /// <summary>
    /// An HttpListener on a free loopback port that answers each path with a fixed content type
    /// and body and remembers the query strings it got.
    /// </summary>
    internal sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();

        public LoopbackServer(IDictionary<string, Tuple<string, string>> answers)
        {
            // Binding port 0 lets the OS choose a free port; the probe is stopped at once so that
            // HttpListener can claim the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // HttpListener prefixes must end in a slash, which also lets request paths be appended
            // without a leading one.
            BaseUrl = $"http://127.0.0.1:{port}/";
            _Listener.Prefixes.Add(BaseUrl);
            _Listener.Start();
            // Requests are served one at a time on a background task until the listener stops.
            Task.Run(async () =>
            {
                while (_Listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContextAsync throws once Dispose closes the listener, and returning here
                    // ends the loop.
                    try { context = await _Listener.GetContextAsync(); }
                    catch (Exception) { return; }

                    // The query is recorded before the answer is written, so a test can read it as
                    // soon as its response arrives.
                    Queries.Enqueue(context.Request.Url.Query);
                    // Item1 is the content type and Item2 is the body text.
                    var answer = answers[context.Request.Url.AbsolutePath];
                    var body = Encoding.UTF8.GetBytes(answer.Item2);
                    context.Response.ContentType = answer.Item1;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
        }

        public string BaseUrl { get; }

        public ConcurrentQueue<string> Queries { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// Closing the listener makes the pending GetContextAsync fail, which ends the serving
        /// task.
        /// </summary>
        public void Dispose() => _Listener.Close();
    }
}
