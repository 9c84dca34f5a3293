/*
 * Owns the login and session callback registries and the SessionInfoProvider wired to them, and
 * reads every session value through that provider. CreateSession starts a login task on the login
 * registry, and the provider's handlers then fill or clear the session. DestroySession raises
 * SessionCleared instead of clearing the session directly, so the reset runs through the
 * registry's handlers.
 */
using System.Diagnostics;
using Evmera.Ads.Views;
using Evmera.Communication.Models;
using Evmera.Core2;
using Evmera.Downloads;

namespace Evmera;

public class SessionHolder
{
	private readonly SessionInfo sessionInfo;

	private ISessionState sessionState;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly CallbackRegistry loginEvents;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly CallbackRegistry sessionEvents;

	/// <summary>
	/// True only after a completed login, because the provider sets IsLoaded nowhere else.
	/// </summary>
	public bool HasSession => sessionState.GetSessionInfo().IsLoaded;

	public SessionHolder()
	{
		loginEvents = new CallbackRegistry();
		sessionEvents = new CallbackRegistry();
		// The provider subscribes to both registries in its constructor, which is why they are
		// created first.
		sessionState = new SessionInfoProvider(loginEvents, sessionEvents);
	}

	internal CallbackRegistry GetLoginEvents()
	{
		return loginEvents;
	}

	internal CallbackRegistry GetSessionEvents()
	{
		return sessionEvents;
	}

	public string GetAccessToken()
	{
		return sessionState.GetSessionInfo().AccessToken;
	}

	internal SettingsData GetSettings()
	{
		return sessionState.GetSessionInfo().Settings;
	}

	internal LocalizationData GetLocalization()
	{
		return sessionState.GetSessionInfo().Localization;
	}

	internal LogSettingsModel GetLogSettings()
	{
		return sessionState.GetSessionInfo().LogSettings;
	}

	/// <summary>
	/// A session is active once its login has given it an access token.
	/// </summary>
	internal bool IsSessionActive()
	{
		// Both checks matter: a completed login whose token is empty gives HasSession true but
		// this false.
		return HasSession && !string.IsNullOrEmpty(GetAccessToken());
	}

	/// <summary>
	/// Logs in with the API key in the settings; the login's outcome fills or clears the session.
	/// </summary>
	public void CreateSession()
	{
		// Nothing is read back here; the session changes only when the task raises its events on
		// loginEvents.
		new LoginRequestTask(loginEvents).Run();
	}

	public void DestroySession()
	{
		ClearSessionData();
	}

	internal void UpdateSessionInfo(SessionInfo info)
	{
		sessionState.UpdateSessionInfo(info);
	}

	private void ClearSessionData()
	{
		// Any other handler subscribed to SessionCleared on this registry runs as well.
		sessionEvents.Raise(SessionInfoProvider.SessionCleared);
	}

	private void RefreshSession()
	{
	}
}
