namespace Evmera.Communication.Models
{
    /// <summary>
    /// Request for log permission, sent with the access token from the login response.
    /// </summary>
    internal class LogRequestModel : RequestModel
    {
        public string accessToken { get; set; }

        public LogRequestModel() { }
    }
}
