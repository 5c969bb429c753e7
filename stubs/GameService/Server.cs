// Stand-in for the game service (not the service itself): the game's server and sign-in service that
// LANREVAN.Network.NetworkDataSystem posts to. A small HTTP server on 127.0.0.1, the port from its
// argument. It answers the seven POST paths the system appends to its address with the JSON that code
// reads, and keeps per session code the stored player data and the playthroughs with their progress.
// Login is the licence check: this stand-in always refuses it (status "fail"), so it hands out no
// licence and no session. The sessions a licensed login would have opened are opened by the host side
// (OpenSession), for tests that begin behind that check.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameService
{
    public sealed class Server : IDisposable
    {
        public sealed class Session
        {
            public bool LoggedOut;
            public string PlayerData = "";
            public int Heartbeats;
            public readonly Dictionary<string, Playthrough> Playthroughs = new Dictionary<string, Playthrough>();
        }

        public sealed class Playthrough
        {
            public string Data;
            public bool Stopped;
        }

        readonly HttpListener listener = new HttpListener();
        readonly Thread thread;
        readonly TextWriter log;
        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        int sessionCount, playthroughCount;

        public string Address { get; }

        /// <summary>Login attempts, each refused.</summary>
        public int Logins { get; private set; }

        public Server(int port, TextWriter log = null)
        {
            Address = $"http://127.0.0.1:{port}/";
            this.log = log;
            listener.Prefixes.Add(Address);
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true, Name = "Game service stand-in" };
            thread.Start();
        }

        public static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: GameService <port>");
                return 2;
            }
            using var server = new Server(port, Console.Out);
            Console.WriteLine($"Game service stand-in on {server.Address} (it refuses every login); Ctrl+C stops it");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            return 0;
        }

        /// <summary>A loopback port nothing listens on now.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Host side: a session as a licensed login would have opened it; returns its code.</summary>
        public string OpenSession()
        {
            lock (sessions)
            {
                var code = "S-" + ++sessionCount;
                sessions[code] = new Session();
                return code;
            }
        }

        public Session this[string sessionCode]
        {
            get { lock (sessions) return sessions.TryGetValue(sessionCode, out var s) ? s : null; }
        }

        void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                try { Handle(context); }
                catch (Exception e) when (e is HttpListenerException || e is IOException) { }
            }
        }

        void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/');
            (int code, object answer) reply;
            if (context.Request.HttpMethod != "POST")
                reply = Fail(405, "Only POST is answered");
            else
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                try
                {
                    using var json = JsonDocument.Parse(body);
                    reply = Answer(path, json.RootElement);
                }
                catch (Exception e) when (e is JsonException || e is InvalidOperationException)
                {
                    reply = Fail(400, "The body is not a JSON object");
                }
            }
            log?.WriteLine($"{path}: {reply.code}");

            var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply.answer));
            context.Response.StatusCode = reply.code;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        (int, object) Answer(string path, JsonElement request)
        {
            string Text(string key) => request.TryGetProperty(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";

            lock (sessions)
            {
                if (path == "Login")
                {
                    Logins++;
                    return (200, new { responseCode = 200, status = "fail", error = new { message = new[] { "No licence for " + Text("GameIdentifier") } } });
                }

                if (!sessions.TryGetValue(Text("SessionCode"), out var session))
                    return Fail(401, "Unknown session");
                if (path == "Heartbeat")
                {
                    session.Heartbeats++;
                    return (200, new { responseCode = 200, status = "ok", instruction = session.LoggedOut ? "EXPIRED" : "OK" });
                }
                if (session.LoggedOut)
                    return Fail(401, "The session has ended");

                switch (path)
                {
                    case "Logout":
                        session.LoggedOut = true;
                        return Ok();
                    case "StorePlayerData":
                        session.PlayerData = Text("PlayerData");
                        return Ok();
                    case "StartPlaythrough":
                        var code = "P-" + ++playthroughCount;
                        session.Playthroughs[code] = new Playthrough { Data = Text("PlaythroughData") };
                        return (200, new { responseCode = 200, status = "ok", playthroughCode = code });
                    case "StoreProgress":
                    case "StopPlaythrough":
                        if (!session.Playthroughs.TryGetValue(Text("PlaythroughCode"), out var playthrough) || playthrough.Stopped)
                            return Fail(404, "No running playthrough with this code");
                        playthrough.Data = Text("PlaythroughData");
                        playthrough.Stopped = path == "StopPlaythrough";
                        return Ok();
                    default:
                        return Fail(404, "Unknown path " + path);
                }
            }
        }

        static (int, object) Ok() => (200, new { responseCode = 200, status = "ok" });

        static (int, object) Fail(int code, string message) => (code, new { responseCode = code, status = "fail", error = new { message = new[] { message } } });

        public void Dispose()
        {
            listener.Close();
            thread.Join(TimeSpan.FromSeconds(5));
        }
    }
}
