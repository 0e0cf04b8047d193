/*
 * Serves one HTTP response from a loopback listener and checks that UpdateChecker.DownloadString
 * returns the body. An empty body and a port with no listener are both expected to give null.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Player.Tests
{
    public class UpdateCheckerTests
    {
        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; it is released so the HttpListener can bind
            // it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Serves one request on localhost with the given body and downloads it.
        /// </summary>
        private static string Download(string body)
        {
            string url = $"http://localhost:{FreePort()}/";
            using var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task serve = Task.Run(() =>
            {
                // GetContext blocks until the single request arrives, so this task answers exactly
                // one request.
                HttpListenerContext context = listener.GetContext();
                byte[] data = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(data);
                context.Response.Close();
            });

            string result = UpdateChecker.DownloadString(url);
            // Waiting lets the serving task finish, and its exceptions surface, before the
            // listener is disposed.
            serve.Wait();
            return result;
        }

        [Fact]
        public void DownloadStringGivesTheBody()
        {
            Assert.Equal("{\"date\":\"2026-01-01\"}", Download("{\"date\":\"2026-01-01\"}"));
        }

        [Fact]
        public void EmptyBodyAndNoListenerGiveNull()
        {
            Assert.Null(Download(string.Empty));
            // A freshly freed port has nothing listening, so the connection fails.
            Assert.Null(UpdateChecker.DownloadString($"http://localhost:{FreePort()}/"));
        }
    }
}
