using System;
using UnityEngine;

namespace Evmera.Communication.Models
{
	/// <summary>
	/// Adds the access token and application type to the common request fields.
	/// </summary>
	[Serializable]
	class SignedRequestModel : RequestModel
	{
		public string accessToken { get; set; }
		public string applicationType { get; set; }
	}
}
