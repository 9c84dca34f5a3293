using System;
using Evmera.Communication.Models;
using Newtonsoft.Json;
using UnityEngine.Networking;

namespace Evmera.Communication
{
    /// <summary>
    /// Posts a request model as JSON to the host URL that the API key carries, plus the path of
    /// the request, and reads the reply. A reply with errors, or none at all, goes to onError.
    /// </summary>
    internal static class RequestSender
    {
        internal const string LoginPath = "/login";
        internal const string AdsPath = "/ads";
        internal const string ImpressionPath = "/impression";
        internal const string StageImpressionPath = "/stage/impression";
        internal const string StageActionPath = "/stage/action";
        internal const string SummaryPath = "/summary";
        internal const string LogsPath = "/logs";

        private const string ContentType = "application/json";

        internal static void Send<T>(string path, RequestModel request, Action<T> onSuccess, Action<string> onError)
            where T : ResponseModel
        {
            UnityWebRequest webRequest = UnityWebRequest.Post(EvmeraSettings.HostUrl + path, JsonConvert.SerializeObject(request), ContentType);
            webRequest.SendWebRequest().completed += operation =>
            {
                string text = webRequest.downloadHandler.text;
                T response = string.IsNullOrEmpty(text) ? null : JsonConvert.DeserializeObject<T>(text);
                string error = webRequest.error;
                webRequest.Dispose();
                if (response == null)
                {
                    onError(error);
                }
                else if (response.errors != null && response.errors.Length > 0)
                {
                    onError(response.errors[0].detail);
                }
                else
                {
                    onSuccess(response);
                }
            };
        }
    }
}
