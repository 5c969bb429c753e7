// Stand-in for the Unity engine (not Unity itself): UnityWebRequest handed on to HttpClient. The send
// runs while the player loop ticks it; ConnectionError when nothing answers, the body text otherwise.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        internal byte[] payload = new byte[0];
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { payload = data ?? new byte[0]; }
    }

    public class DownloadHandler
    {
        internal byte[] body = new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(body);
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient client = new HttpClient();
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        readonly string url, method;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public Result result { get; private set; }

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            var send = Send();
            PlayerLoop.Run(op, () =>
            {
                // Unlike Unity, whose frames never wait on a request, the first player-loop tick
                // after sending blocks for up to 110 seconds until the send ends, then marks the
                // operation done.
                send.Wait(TimeSpan.FromSeconds(110));
                op.Complete();
                return true;
            });
            return op;
        }

        async Task Send()
        {
            result = Result.InProgress;
            try
            {
                using var message = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler != null)
                {
                    message.Content = new ByteArrayContent(uploadHandler.payload);
                    if (headers.TryGetValue("Content-Type", out var type)) message.Content.Headers.TryAddWithoutValidation("Content-Type", type);
                }
                foreach (var h in headers)
                    if (h.Key != "Content-Type") message.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(100));
                using var response = await client.SendAsync(message, cts.Token).ConfigureAwait(false);
                var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (downloadHandler != null) downloadHandler.body = body;
                result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is OperationCanceledException)
            {
                result = Result.ConnectionError;
            }
        }

        /// <summary>
        /// Does nothing here; Unity's Dispose frees the request and, by default, its upload and
        /// download handlers.
        /// </summary>
        public void Dispose() { }
    }
}
