// Stand-in for UnityEngine's CustomYieldInstruction, WWW and WWWForm (Unity engine): HTTP done at once in the WWW constructor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    // The request is made (with a 10 s timeout) in the constructor and reported done from the next frame on, as in
    // Unity a WWW is never done in the frame it is created; so runs repeat frame for frame.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// A request here fails after 10 s with the error "Request timeout"; Unity's WWW sets no
        /// such limit of its own.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url) : this(url, (HttpContent)null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.ToContent(), null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers = null)
            : this(url, RawContent(postData, headers), headers) { }

        readonly int m_DoneFrame = Time.frameCount + 1;

        WWW(string url, HttpContent content, Dictionary<string, string> headers)
        {
            try
            {
                var request = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, url) { Content = content };
                if (headers != null)
                    foreach (var header in headers) request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                using (var response = Task.Run(() => s_Client.SendAsync(request)).GetAwaiter().GetResult())
                {
                    bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e is TaskCanceledException ? "Request timeout" : e.GetBaseException().Message;
            }
        }

        public bool isDone => Time.frameCount >= m_DoneFrame;
        public string error { get; }
        public byte[] bytes { get; } = new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public override bool keepWaiting => !isDone;
        // The reply is read in the constructor: nothing is left to abort or release.
        public void Dispose() { }

        static HttpContent RawContent(byte[] postData, Dictionary<string, string> headers)
        {
            if (postData == null) return null;
            var content = new ByteArrayContent(postData);
            string type = null;
            headers?.TryGetValue("Content-Type", out type);
            content.Headers.TryAddWithoutValidation("Content-Type", type ?? "application/x-www-form-urlencoded");
            return content;
        }
    }

    // Fields only → application/x-www-form-urlencoded; with binary data → multipart/form-data.
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        readonly List<(string field, byte[] data, string file, string mime)> m_Files = new List<(string, byte[], string, string)>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
        {
            m_Files.Add((fieldName, contents ?? new byte[0], fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
        }

        internal HttpContent ToContent()
        {
            if (m_Files.Count == 0) return new FormUrlEncodedContent(m_Fields);
            var multipart = new MultipartFormDataContent();
            foreach (var field in m_Fields) multipart.Add(new StringContent(field.Value, Encoding.UTF8), field.Key);
            foreach (var file in m_Files)
            {
                var part = new ByteArrayContent(file.data);
                part.Headers.TryAddWithoutValidation("Content-Type", file.mime);
                multipart.Add(part, file.field, file.file);
            }
            return multipart;
        }
    }
}
