/*
 * Base request body holding an access token and platform name; derived models whose constructors
 * name no base constructor implicitly take the current session's token.
 */
using System;
using UnityEngine;

namespace Evmera.Communication.Models
{
	[Serializable]
	class SignedRequestModel : RequestModel
	{
		public string accessToken { get; set; }
		public string applicationType { get; set; }

		/// <summary>
		/// Signed with the current session's token.
		/// </summary>
		public SignedRequestModel() : this(Evmera.Ads.Views.EvmeraStartHandler.Session.GetAccessToken())
		{
		}

		public SignedRequestModel(string accessToken)
		{
			this.accessToken = accessToken;
			this.applicationType = EvmeraSettings.Platform.ToString();
		}
	}
}
