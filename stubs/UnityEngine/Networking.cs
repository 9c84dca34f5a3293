// Stand-in for the Unity engine (UnityEngine.Networking): requests go to an in-process transport, never to a socket.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    // Stand-in only: answers requests whose URL starts with the base URL it is registered for.
    public interface IWebTransport
    {
        long Send(string method, string url, string body, IDictionary<string, string> headers, out string responseBody);
    }

    public abstract class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose()
        {
        }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
        public bool isDone { get; internal set; }
        public void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        private static readonly Dictionary<string, IWebTransport> s_Transports = new Dictionary<string, IWebTransport>();
        private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private bool m_Sent;

        public UnityWebRequest()
        {
        }

        public UnityWebRequest(string url) : this(url, kHttpVerbGET)
        {
        }

        public UnityWebRequest(string url, string method) : this(url, method, null, null)
        {
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public bool isDone { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);

        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = contentType };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        // Stand-in only: route requests whose URL starts with baseUrl to the transport.
        public static void RegisterTransport(string baseUrl, IWebTransport transport)
        {
            lock (s_Transports)
            {
                s_Transports[baseUrl] = transport;
            }
        }

        public static void UnregisterTransport(string baseUrl)
        {
            lock (s_Transports)
            {
                s_Transports.Remove(baseUrl);
            }
        }

        public static void ClearTransports()
        {
            lock (s_Transports)
            {
                s_Transports.Clear();
            }
        }

        public void SetRequestHeader(string name, string value) => m_Headers[name] = value;
        public string GetRequestHeader(string name) => m_Headers.TryGetValue(name, out string v) ? v : null;
        public string GetResponseHeader(string name) => null;

        public void Abort()
        {
            if (!isDone)
            {
                Finish(Result.ConnectionError, 0, "Request aborted");
            }
        }

        public void Dispose()
        {
            uploadHandler?.Dispose();
            downloadHandler?.Dispose();
        }

        // Completes at once: the registered transport with the longest matching base URL answers.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Sent)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; its properties cannot be changed");
            }
            m_Sent = true;
            var operation = new UnityWebRequestAsyncOperation(this);
            IWebTransport transport = FindTransport(url);
            if (isDone)
            {
                // Aborted before it was sent.
            }
            else if (transport == null)
            {
                Finish(Result.ConnectionError, 0, "Cannot resolve destination host");
            }
            else
            {
                var headers = new Dictionary<string, string>(m_Headers, StringComparer.OrdinalIgnoreCase);
                if (uploadHandler?.contentType != null && !headers.ContainsKey("Content-Type"))
                {
                    headers["Content-Type"] = uploadHandler.contentType;
                }
                string body = uploadHandler?.data == null ? null : Encoding.UTF8.GetString(uploadHandler.data);
                try
                {
                    long code = transport.Send(method, url, body, headers, out string response);
                    downloadHandler ??= new DownloadHandlerBuffer();
                    downloadHandler.data = Encoding.UTF8.GetBytes(response ?? "");
                    downloadHandler.isDone = true;
                    bool ok = code >= 200 && code < 300;
                    Finish(ok ? Result.Success : Result.ProtocolError, code, ok ? null : "HTTP/1.1 " + code);
                }
                catch (Exception e)
                {
                    Finish(Result.ConnectionError, 0, e.Message);
                }
            }
            operation.Complete();
            return operation;
        }

        private static IWebTransport FindTransport(string url)
        {
            IWebTransport transport = null;
            int longest = -1;
            lock (s_Transports)
            {
                foreach (KeyValuePair<string, IWebTransport> pair in s_Transports)
                {
                    if (url != null && pair.Key.Length > longest && url.StartsWith(pair.Key, StringComparison.Ordinal))
                    {
                        longest = pair.Key.Length;
                        transport = pair.Value;
                    }
                }
            }
            return transport;
        }

        private void Finish(Result outcome, long code, string message)
        {
            result = outcome;
            responseCode = code;
            error = message;
            isDone = true;
        }
    }
}
