// Stand-in for the game / red-packet server (not project code): an HTTP server on 127.0.0.1 that answers the requests
// the game sends (RedPacketManager: <ServerBaseURL>redPack.htm?action=..., ActivityCGBase: <ServerBaseURL>game.htm?action=...,
// HttpManager: POST <UploadServerBaseURL>/log/upload). Usage: Server --port N (0 = a free port) [--time <ISO local time>]
// [--uploads DIR]; prints "listening on http://127.0.0.1:<port>/" when ready, runs until killed or stdin closes.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            DateTime start = DateTime.Now;
            string uploads = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--time") start = DateTime.Parse(args[++i], CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                else if (args[i] == "--uploads") uploads = args[++i];
            }
            var state = new State(new Clock(start), uploads);
            var listener = Listen(ref port);
            Console.Out.WriteLine("listening on http://127.0.0.1:" + port + "/");
            Console.Out.Flush();
            new Thread(() => { while (Console.In.ReadLine() != null) { } Environment.Exit(0); }) { IsBackground = true }.Start();
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context, state);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    Reply(context, 500, "text/plain", e.Message);
                }
            }
        }

        // Port 0: the system picks a free port, which the HTTP listener then takes.
        static HttpListener Listen(ref int port)
        {
            for (int attempt = 0; ; attempt++)
            {
                int p = port;
                if (p == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    p = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                var listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    listener.Start();
                    port = p;
                    return listener;
                }
                catch (HttpListenerException) when (port == 0 && attempt < 10)
                {
                }
            }
        }

        static void Answer(HttpListenerContext context, State state)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.Trim('/');
            string action = request.QueryString["action"];
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            Console.Out.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);
            if (request.HttpMethod == "POST" && path.EndsWith("log/upload"))
            {
                var (name, bytes) = Multipart.FilePart(request.ContentType, body, "file");
                if (bytes == null)
                {
                    Reply(context, 400, "text/plain", "no file part");
                    return;
                }
                Reply(context, 200, "text/plain", state.Upload(name, bytes));
                return;
            }
            if (request.HttpMethod == "POST" && action != null && (path.EndsWith("redPack.htm") || path.EndsWith("game.htm")))
            {
                JsonElement json;
                try
                {
                    json = JsonDocument.Parse(body.Length == 0 ? "{}" : Encoding.UTF8.GetString(body)).RootElement;
                }
                catch (JsonException)
                {
                    Reply(context, 400, "text/plain", "bad json");
                    return;
                }
                string reply = path.EndsWith("redPack.htm") ? RedPackServer.Answer(state, action, json) : GameServer.Answer(state, action, json);
                if (reply == null)
                {
                    Reply(context, 404, "text/plain", "unknown action " + action);
                    return;
                }
                Reply(context, 200, "application/json", reply);
                return;
            }
            if (request.HttpMethod == "GET")
            {
                var file = state.Download(path);
                if (file != null)
                {
                    Reply(context, 200, "application/octet-stream", file);
                    return;
                }
            }
            Reply(context, 404, "text/plain", "not found");
        }

        static void Reply(HttpListenerContext context, int status, string type, string text)
        {
            Reply(context, status, type, Encoding.UTF8.GetBytes(text));
        }

        static void Reply(HttpListenerContext context, int status, string type, byte[] bytes)
        {
            var response = context.Response;
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
