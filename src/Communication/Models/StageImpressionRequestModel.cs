using System;
using UnityEngine;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// The main purpose of this class is to structure the request content for stage impression
    /// </summary>
    [Serializable]
    class StageImpressionRequestModel : SignedRequestModel
	{
        /// <summary>
        /// Identifies the single ad whose impression is reported.
        /// </summary>
        public string adId { get; set; }

        public StageImpressionRequestModel(string id)
		{
			adId = id;
		}
    }
}
