/*
 * Runs one local HTTP server process for a test class, sends WebRequest through it as the proxy,
 * and gives tests the expected results and the server's request log. The constructor finds the
 * stubs folder, starts the script on a free port and collects each stderr line into Requests. It
 * waits for the server to answer before returning; Matches reads the corpus file and RequestCount
 * searches the log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace URLScrapper.Tests
{
    /// <summary>
    /// Starts stubs/search_engines.py on a free port for the whole class, points WebRequest at it
    /// as the proxy, and records the request lines it logs.
    /// </summary>
    public class StandIn : IDisposable
    {
        public readonly string Corpus;
        public readonly WebProxy Proxy;
        public readonly List<string> Requests = new List<string>();
        private readonly Process server;

        public StandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the build output folder; trimming the trailing separator makes
            // GetDirectoryName drop one folder, so /x/bin/Debug/ gives /x/bin; at the filesystem
            // root it returns null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "stubs", "search_engines.py")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            Corpus = Path.Combine(root, "stubs", "corpus.tsv");

            int port = FreePort();
            server = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(root, "stubs", "search_engines.py") + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            // Lines arrive on another thread, hence the lock that RequestCount also takes; a null
            // Data marks the end of the stream.
            server.ErrorDataReceived += (s, e) => { lock (Requests) if (e.Data != null) Requests.Add(e.Data); };
            server.BeginErrorReadLine();

            Proxy = new WebProxy("http://127.0.0.1:" + port);
            WebRequest.DefaultWebProxy = Proxy;
            // Polls up to 100 times, 100 ms apart (about 10 s), until a request through the proxy
            // returns content, then carries on either way.
            for (int i = 0; i < 100 && new GoogleParser().GetPageContent("http://www.google.com/") == null; i++)
                Thread.Sleep(100);
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back and released.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The corpus addresses whose title and text hold every given word.</summary>
        public List<string> Matches(params string[] words)
        {
            // Each line holds address, title and text separated by tabs; the words are matched as
            // substrings of the lowercased title and text, and results keep file order.
            return File.ReadAllLines(Corpus).Select(l => l.Split('\t'))
                .Where(f => words.All(w => (f[1] + " " + f[2]).ToLower().Contains(w)))
                .Select(f => f[0]).ToList();
        }

        public int RequestCount(string urlStart)
        {
            // Counts log lines that quote a GET with an absolute http URL, the form a proxy
            // receives.
            lock (Requests) return Requests.Count(r => r.Contains("\"GET http://" + urlStart));
        }

        public void Dispose()
        {
            // Kills the server and waits until it has exited.
            server.Kill();
            server.WaitForExit();
        }
    }
}
