/*
 * QuizServer runs the quiz server as a child dotnet process on a free loopback port, with a new
 * database file in the temp folder, and its constructor blocks until the server answers an HTTP
 * query. Dispose stops the process and removes the database file. FreePort is shared with
 * AppTests, which uses it to get an address where nothing listens. Test parallelization is turned
 * off for the whole assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

// The app and the server keep state in statics and on the console: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuizSilverlight.Tests
{
    /// <summary>
    /// The quiz server, started on a free port of 127.0.0.1 with a fresh database file.
    /// </summary>
    public sealed class QuizServer : IDisposable
    {
        private readonly Process _process;

        public QuizServer()
        {
            this.Database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            this.Address = "http://127.0.0.1:" + FreePort() + "/";
            // The server's path comes from the assembly's "Server" metadata; Single throws if that
            // entry is missing or appears twice.
            string server = typeof(QuizServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "Server").Value;
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { ArgumentList = { server, "--urls", this.Address, "--Database", this.Database, "--Logging:LogLevel:Default", "Warning" } };
            this._process = Process.Start(start);
            using (HttpClient http = new HttpClient())
            {
                // Polls every 100 ms and fails the assertion after 300 tries, about 30 seconds.
                for (int i = 0; !this.Answers(http); i++)
                {
                    Assert.True(i < 300, "The server did not start.");
                    Thread.Sleep(100);
                }
            }
        }

        public string Address { get; private set; }

        public string Database { get; private set; }

        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port; stopping the listener releases it for
            // the caller.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Waiting for the exit makes sure the process has released the database file before it
            // is deleted.
            this._process.Kill();
            this._process.WaitForExit();
            File.Delete(this.Database);
        }

        private bool Answers(HttpClient http)
        {
            try
            {
                // Connection failures surface from Result as AggregateException and count as not
                // answering yet, as does a status that is not a success.
                return http.GetAsync(this.Address + "ClientBin/QuizSilverlight-Web-QuizService.svc/GetWebSite").Result.IsSuccessStatusCode;
            }
            catch (AggregateException)
            {
                return false;
            }
        }
    }
}
