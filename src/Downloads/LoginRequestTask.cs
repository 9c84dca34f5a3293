using Evmera.Communication;
using Evmera.Communication.Models;
using Evmera.Core2;

namespace Evmera.Downloads;

/// <summary>
/// Sends the login and raises each step of it through the session's callback registry.
/// </summary>
internal class LoginRequestTask
{
	internal const string Started = "LoginStarted";
	internal const string Completed = "LoginCompleted";
	internal const string Failed = "LoginFailed";
	internal const string Error = "LoginError";

	/// <summary>
	/// What a successful login hands to the session.
	/// </summary>
	internal struct LoginResult
	{
		public string AccessToken;
		public SettingsData Settings;
		public LocalizationData Localization;
		public LogSettingsModel LogSettings;
	}

	private readonly CallbackRegistry registry;

	internal LoginRequestTask(CallbackRegistry registry)
	{
		this.registry = registry;
	}

	internal void Run()
	{
		registry.Raise(Started);
		RequestSender.Send<LoginResponseModel>(RequestSender.LoginPath, new LoginRequestModel(), OnResponse, OnError);
	}

	private void OnResponse(LoginResponseModel response)
	{
		registry.Raise(Completed, new LoginResult
		{
			AccessToken = response.data.accessToken,
			Settings = response.data.settings.fields,
			Localization = response.data.localization,
			LogSettings = response.data.logSettings
		});
	}

	private void OnError(string message)
	{
		registry.Raise(Error, message);
		registry.Raise(Failed);
	}
}
