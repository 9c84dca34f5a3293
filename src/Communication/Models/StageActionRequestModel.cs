using System;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// The main purpose of this class is to structure the request content for stage action
    /// </summary>
    [Serializable]
    class StageActionRequestModel : SignedRequestModel
	{
        public string adId { get; set; }
        /// <summary>
        /// Held as a string, while the constructor takes a StageActionType enum.
        /// </summary>
        public string stageAction { get; set; }
        public string destinationUrl { get; set; }

        public StageActionRequestModel(string id, string url, StageActionType stageAction)
		{
			adId = id;
			destinationUrl = url;
			this.stageAction = stageAction.ToString();
		}
    }
}
