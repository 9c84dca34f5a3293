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
        public void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        private static readonly Dictionary<string, IWebTransport> s_Transports = new Dictionary<string, IWebTransport>();
        private bool m_Sent;

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        private string m_Error;
        private bool m_Disposed;

        // A disposed request refuses to be read, as the engine's does.
        public string error
        {
            get => m_Disposed ? throw new ObjectDisposedException(nameof(UnityWebRequest)) : m_Error;
            private set => m_Error = value;
        }

        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = contentType };
            return new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), upload);
        }

        // Stand-in only: route requests whose URL starts with baseUrl to the transport.
        public static void RegisterTransport(string baseUrl, IWebTransport transport)
        {
            lock (s_Transports)
            {
                s_Transports[baseUrl] = transport;
            }
        }

        public void Dispose()
        {
            m_Disposed = true;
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
            var operation = new UnityWebRequestAsyncOperation();
            IWebTransport transport = FindTransport(url);
            if (transport == null)
            {
                error = "Cannot resolve destination host";
            }
            else
            {
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (uploadHandler?.contentType != null)
                {
                    headers["Content-Type"] = uploadHandler.contentType;
                }
                string body = uploadHandler?.data == null ? null : Encoding.UTF8.GetString(uploadHandler.data);
                try
                {
                    long code = transport.Send(method, url, body, headers, out string response);
                    // A missing download handler is created here so the body is kept, whereas
                    // Unity leaves it null and discards the body.
                    downloadHandler ??= new DownloadHandlerBuffer();
                    downloadHandler.data = Encoding.UTF8.GetBytes(response ?? "");
                    // Any code outside 200 to 299 sets an error here, while Unity reports a
                    // protocol error only for codes of 400 and up; a 304, for example, is an error
                    // here.
                    bool ok = code >= 200 && code < 300;
                    error = ok ? null : "HTTP/1.1 " + code;
                }
                catch (Exception e)
                {
                    error = e.Message;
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
    }
}
