// Stand-in for UnityEngine.Networking (not Unity itself): UnityWebRequest.Get does a real HTTP GET
// with HttpClient; the coroutine that yields the send operation resumes once the reply is in.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly string url;

        private UnityWebRequest(string url) => this.url = url;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public AsyncOperation Send() => SendWebRequest();

        /// <summary>
        /// Sending the same request twice starts a second fetch in this stub, unlike Unity, which
        /// throws InvalidOperationException.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation { task = Task.Run(Fetch) };
            Engine.requests.Add(operation.task);
            return operation;
        }

        private async Task Fetch()
        {
            try
            {
                using HttpResponseMessage response = await client.GetAsync(url);
                downloadHandler.data = await response.Content.ReadAsByteArrayAsync();
                downloadHandler.text = Encoding.UTF8.GetString(downloadHandler.data);
                if (!response.IsSuccessStatusCode)
                {
                    isHttpError = true;
                    error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is UriFormatException || e is InvalidOperationException)
            {
                isNetworkError = true;
                error = "Cannot connect to destination host: " + e.Message;
            }
        }

        /// <summary>
        /// Dispose frees nothing here, unlike Unity, which releases the request's native resources.
        /// </summary>
        public void Dispose() { }
    }
}
