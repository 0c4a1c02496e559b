// Stand-in for UnityEngine.Networking's UnityWebRequest: http(s) over HttpClient, file:// and plain paths over File; completion is polled through isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class CertificateHandler : IDisposable
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) => false;
        internal bool Validate(byte[] certificateData) => ValidateCertificate(certificateData);
        public void Dispose() { }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;

        public byte[] data => m_Data;
        public string text => m_Data == null ? null : TextAsset.DecodeText(m_Data);
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }

        internal override void Tick()
        {
            if (webRequest.isDone) SetDone();
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly object m_Lock = new object();
        volatile bool m_Done;
        bool m_Sent;
        CancellationTokenSource m_Cancel;
        Result m_Result = Result.InProgress;
        string m_Error;
        long m_ResponseCode;

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public CertificateHandler certificateHandler { get; set; }

        public bool isDone => m_Done;
        public Result result { get { lock (m_Lock) return m_Result; } }
        public string error { get { lock (m_Lock) return m_Error; } }
        public long responseCode { get { lock (m_Lock) return m_ResponseCode; } }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);

        public void SetRequestHeader(string name, string value)
        {
            if (m_Sent) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify headers");
            m_RequestHeaders[name] = value;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Sent) throw new InvalidOperationException("UnityWebRequest has already been sent");
            m_Sent = true;
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cancel = new CancellationTokenSource();
            if (timeout > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            string u = url ?? "";
            // http and https requests run on a worker thread, but a file or plain path is read
            // before this method returns, so the returned operation is already done, whereas Unity
            // finishes a request on a later frame.
            if (u.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || u.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Task.Run(() => RunHttp(m_Cancel.Token));
            else
                RunFile(u);
            op.Start();
            if (m_Done) op.SetDone();
            return op;
        }

        void Finish(Result r, long code, string error, byte[] body)
        {
            if (body != null && downloadHandler != null) downloadHandler.m_Data = body;
            lock (m_Lock)
            {
                m_Result = r;
                m_ResponseCode = code;
                m_Error = error;
            }
            m_Done = true;
        }

        static string LocalPath(string u)
        {
            if (!u.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return u;
            string p = u.Substring(7);
            if (p.StartsWith("/") && p.Length > 2 && p[2] == ':') p = p.Substring(1);
            return Uri.UnescapeDataString(p);
        }

        void RunFile(string u)
        {
            string path = LocalPath(u);
            try
            {
                if (!File.Exists(path)) Finish(Result.ConnectionError, 0, "Cannot connect to destination host", null);
                else Finish(Result.Success, 0, null, File.ReadAllBytes(path));
            }
            catch (Exception e)
            {
                Finish(Result.ConnectionError, 0, e.Message, null);
            }
        }

        async Task RunHttp(CancellationToken token)
        {
            HttpClientHandler handler = new HttpClientHandler { UseCookies = false };
            CertificateHandler ch = certificateHandler;
            if (ch != null)
                handler.ServerCertificateCustomValidationCallback = (msg, cert, chain, errors) => cert != null && ch.Validate(cert.RawData);
            try
            {
                using (HttpClient client = new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan })
                using (HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method ?? "GET"), url))
                {
                    byte[] up = uploadHandler?.data;
                    if (up != null || method == "POST")
                    {
                        req.Content = new ByteArrayContent(up ?? new byte[0]);
                        string ct = m_RequestHeaders.TryGetValue("Content-Type", out string h) ? h : uploadHandler?.contentType;
                        if (!string.IsNullOrEmpty(ct)) req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                    }
                    foreach (var kv in m_RequestHeaders)
                    {
                        if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) continue;
                        if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value)) req.Content?.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    }
                    using (HttpResponseMessage resp = await client.SendAsync(req, token))
                    {
                        byte[] body = await resp.Content.ReadAsByteArrayAsync(token);
                        int code = (int)resp.StatusCode;
                        if (code >= 400) Finish(Result.ProtocolError, code, "HTTP/1.1 " + code + " " + resp.ReasonPhrase, body);
                        else Finish(Result.Success, code, null, body);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Finish(Result.ConnectionError, 0, "Request timeout", null);
            }
            catch (HttpRequestException e)
            {
                string msg = e.InnerException is System.Security.Authentication.AuthenticationException ? "Unable to complete SSL connection" : "Cannot connect to destination host";
                Finish(Result.ConnectionError, 0, msg, null);
            }
            catch (Exception e)
            {
                Finish(Result.ConnectionError, 0, e.Message, null);
            }
            finally
            {
                handler.Dispose();
            }
        }

        public void Dispose()
        {
            if (!m_Done) m_Cancel?.Cancel();
            downloadHandler?.Dispose();
            uploadHandler?.Dispose();
            certificateHandler?.Dispose();
        }
    }
}
