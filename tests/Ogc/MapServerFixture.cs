using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests.Ogc
{
    /// <summary>
    /// A real MapServer 8 (CGI under lighttpd, 127.0.0.1, free port) started by Ogc/mapserver.sh
    /// over the mapfile and data under Ogc/, shared by the [Collection("MapServer")] tests and
    /// ended by its process id. One endpoint serves the WMS, WFS and WCS.
    /// </summary>
    public class MapServerFixture : IDisposable
    {
        public string Url { get; }
        public string WmsUrl => Url;
        public string WfsUrl => Url;
        public string WcsUrl => Url;
        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "ogc" + Guid.NewGuid().ToString("N"));
        readonly Process _server;

        public MapServerFixture()
        {
            int port = FreePort();
            string script = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MapServerFixture).Assembly.CodeBase).LocalPath), "Ogc", "mapserver.sh");
            _server = Process.Start(new ProcessStartInfo("sh", $"\"{script}\" {port} \"{Dir}\"") { UseShellExecute = false });
            Url = $"http://127.0.0.1:{port}/mapserv";
            for (var end = DateTime.Now.AddSeconds(60); ; Thread.Sleep(100))
            {
                if (_server.HasExited || DateTime.Now > end) throw new InvalidOperationException("MapServer did not start: " + script);
                try { using (new TcpClient("127.0.0.1", port)) return; } catch (SocketException) { }
            }
        }

        /// <summary>A port free on 127.0.0.1 (also one where nothing listens).</summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!_server.HasExited) { _server.Kill(); _server.WaitForExit(5000); }
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("MapServer")]
    public class MapServerCollection : ICollectionFixture<MapServerFixture> { }
}
