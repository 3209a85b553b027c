// Stand-in for Unity's WWWForm and UnityWebRequest: a real HTTP request (form-url-encoded POST
// or GET) that a coroutine can yield on, with its result (success, connection or HTTP error). The frame loop waits for requests still running at the
// end of a frame, so each request takes one frame of game time.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public override bool isDone => task.IsCompleted;
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static readonly List<Task> running = new List<Task>();
        readonly string url;
        readonly WWWForm form;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public Result result { get; private set; }

        UnityWebRequest(string url, WWWForm form) { this.url = url; this.form = form; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, null);
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, formData);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { task = Send() };
            lock (running) running.Add(op.task);
            return op;
        }

        async Task Send()
        {
            try
            {
                var reply = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                downloadHandler.text = await reply.Content.ReadAsStringAsync();
                result = reply.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                result = Result.ConnectionError;
            }
        }

        /// <summary>Releases the request and its download handler, which can't be read after.</summary>
        public void Dispose() => downloadHandler = null;

        internal static void WaitAll()
        {
            Task[] now;
            lock (running) { now = running.ToArray(); running.Clear(); }
            Task.WaitAll(now);
        }
    }
}
