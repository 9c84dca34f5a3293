using UnityEngine;
using Evmera.Helpers;
using System;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// The main purpose of this class is to structure the request content for session report
    /// </summary>
    [Serializable]
    class SummaryRequestModel : SignedRequestModel
	{
        /// <summary>
        /// Only this class can replace the array, but callers can still change its elements.
        /// </summary>
        public SummaryData[] impressions { get; private set; }

        public SummaryRequestModel(SummaryData[] dataList)
		{
			impressions = dataList;
		}
	}
}
