// Stand-in for the HTTP client of the libmpv wrapper library, which no registry serves.
// It hands the request on to HttpClient; failures throw.

using System;
using System.Net.Http;

namespace libmpv.HttpWeb
{
    public sealed class HttpWebClient : IDisposable
    {
        private readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Sends a GET request and returns the response body as text.
        /// </summary>
        public string GetString(string url)
        {
            return client.GetStringAsync(url).GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
