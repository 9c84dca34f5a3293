// Stand-in for the ad server: answers the SDK's requests in process, from the requests themselves.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine.Networking;

namespace Evmera.Stubs
{
    /// <summary>
    /// Login checks the client key and makes an access token for that login; an ad request gets
    /// one ad for each unit in it; impressions, stage actions, summaries and logs are checked for
    /// a token of this server, kept, and acknowledged. A wrong key or token gets an error.
    /// </summary>
    public class AdServer : IWebTransport
    {
        private static readonly int[,] AdSizes = { { 300, 250 }, { 300, 600 }, { 640, 360 }, { 970, 250 } };
        private static readonly HashSet<string> ServedPaths = new HashSet<string> { "/ads", "/impression", "/stage/impression", "/stage/action", "/summary", "/logs" };

        private readonly HashSet<string> tokens = new HashSet<string>();
        private int adCount;

        public AdServer(string hostUrl, string clientKey)
        {
            HostUrl = hostUrl;
            ClientKey = clientKey;
        }

        public string HostUrl { get; }

        public string ClientKey { get; }

        /// <summary>
        /// The settings fields a login hands out; the SDK's defaults stand for what is not set.
        /// </summary>
        public JObject Settings { get; } = new JObject();

        public string Watermark { get; set; } = "Advertisement";

        public int MaxLogSizeBytes { get; set; } = 4096;

        /// <summary>
        /// The requests received, by path, in the order they came.
        /// </summary>
        public Dictionary<string, List<JObject>> Received { get; } = new Dictionary<string, List<JObject>>();

        public List<JObject> Requests(string path)
        {
            return Received.TryGetValue(path, out List<JObject> list) ? list : new List<JObject>();
        }

        /// <summary>
        /// Makes UnityWebRequest hand the requests for HostUrl to this server.
        /// </summary>
        public AdServer Register()
        {
            UnityWebRequest.RegisterTransport(HostUrl, this);
            return this;
        }

        public long Send(string method, string url, string body, IDictionary<string, string> headers, out string responseBody)
        {
            string path = url.Substring(HostUrl.Length);
            JObject request = JObject.Parse(body);
            if (path == "/login")
            {
                return Login(request, out responseBody);
            }
            if (!ServedPaths.Contains(path))
            {
                return Error(404, "Not found: " + path, out responseBody);
            }
            if (!tokens.Contains((string)request["accessToken"] ?? ""))
            {
                return Error(401, "Unknown access token", out responseBody);
            }
            Keep(path, request);
            JObject data = new JObject();
            if (path == "/ads")
            {
                data["ads"] = new JArray();
                foreach (JObject unit in request["adUnits"])
                {
                    ((JArray)data["ads"]).Add(MakeAd(unit));
                }
            }
            else if (path == "/logs")
            {
                data["allowSendingLogs"] = true;
            }
            responseBody = new JObject { ["data"] = data }.ToString();
            return 200;
        }

        private long Login(JObject request, out string responseBody)
        {
            Keep("/login", request);
            if ((string)request["clientKey"] != ClientKey)
            {
                return Error(403, "Invalid client key", out responseBody);
            }
            string token = "token-" + tokens.Count + "-" + ClientKey.Split('$')[0];
            tokens.Add(token);
            responseBody = new JObject
            {
                ["data"] = new JObject
                {
                    ["accessToken"] = token,
                    ["localization"] = new JObject { ["adWatermark"] = Watermark },
                    ["settings"] = new JObject { ["version"] = 1, ["fields"] = Settings },
                    ["logSettings"] = new JObject { ["allowSendingLogs"] = true, ["maxSizeBytes"] = MaxLogSizeBytes }
                }
            }.ToString();
            return 200;
        }

        /// <summary>
        /// An ad sized for the unit's ratio, whose markup names the unit.
        /// </summary>
        private JObject MakeAd(JObject unit)
        {
            string id = "ad-" + ++adCount;
            string placement = (string)unit["adPlacementId"];
            int ratio = (int)unit["ratioId"];
            return new JObject
            {
                ["id"] = id,
                ["adUnitId"] = unit["adUnitId"],
                ["adStage"] = new JObject
                {
                    ["url"] = "https://advertiser.example.org/offer/" + id,
                    ["AdMarkup"] = "<html><body>Ad " + id + " for " + placement + "</body></html>",
                    ["name"] = placement,
                    ["width"] = AdSizes[ratio, 0],
                    ["height"] = AdSizes[ratio, 1]
                }
            };
        }

        private void Keep(string path, JObject request)
        {
            if (!Received.ContainsKey(path))
            {
                Received[path] = new List<JObject>();
            }
            Received[path].Add(request);
        }

        private static long Error(int code, string detail, out string responseBody)
        {
            responseBody = new JObject { ["errors"] = new JArray(new JObject { ["code"] = code, ["detail"] = detail }) }.ToString();
            return code;
        }
    }
}
