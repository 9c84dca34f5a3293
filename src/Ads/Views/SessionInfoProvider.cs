/*
 * Holds the current SessionInfo and changes it only in response to callbacks on the two registries
 * it is given. A login start, a login failure or a SessionCleared event resets the value to
 * default(SessionInfo). A completed login stores a new loaded SessionInfo built from the login
 * result. A login error is only logged. Handlers are attached in the constructor, so events raised
 * on the registries before construction go unseen.
 */
using System;
using Evmera.Core2;
using Evmera.Downloads;
using Evmera.Logging;

namespace Evmera.Ads.Views;

internal sealed class SessionInfoProvider : ISessionState
{
	private readonly CallbackRegistry loginEvents;

	private readonly CallbackRegistry sessionEvents;

	/// <summary>
	/// Always replaced as a whole and never edited in place; holds its field default until one of
	/// the handlers assigns it.
	/// </summary>
	private SessionInfo sessionInfo;

	/// <summary>
	/// Raised on the session registry when the session is closed.
	/// </summary>
	internal const string SessionCleared = "SessionCleared";

	private const string LoginErrorMessage = "Evmera session could not be opened: {0}";

	/// <summary>
	/// The login's steps arrive through the login registry, the session's end through the
	/// session one.
	/// </summary>
	internal SessionInfoProvider(CallbackRegistry loginEvents, CallbackRegistry sessionEvents)
	{
		this.loginEvents = loginEvents;
		this.sessionEvents = sessionEvents;
		// Subscribing here ties the registries to this instance from construction on, so the
		// registries must be created before it.
		SubscribeEvents();
	}

	private CallbackRegistry GetLoginEvents()
	{
		return loginEvents;
	}

	private CallbackRegistry GetSessionEvents()
	{
		return sessionEvents;
	}

	private void SubscribeEvents()
	{
		GetLoginEvents().Add(LoginRequestTask.Started, (Action)OnLoginStarted);
		// The casts give each method group a concrete delegate type, which also fixes the single
		// argument, if any, that each handler takes.
		GetLoginEvents().Add(LoginRequestTask.Completed, (Action<LoginRequestTask.LoginResult>)OnLoginCompleted);
		GetLoginEvents().Add(LoginRequestTask.Failed, (Action)OnLoginFailed);
		GetLoginEvents().Add(LoginRequestTask.Error, (Action<string>)OnLoginError);
		GetSessionEvents().Add(SessionCleared, (Action)OnSessionCleared);
	}

	private void UnsubscribeEvents()
	{
	}

	public SessionInfo GetSessionInfo()
	{
		return sessionInfo;
	}

	public void UpdateSessionInfo(SessionInfo info)
	{
		sessionInfo = info;
	}

	public void ClearSession()
	{
		sessionInfo = default(SessionInfo);
	}

	/// <summary>
	/// A new login replaces the session there was.
	/// </summary>
	private void OnLoginStarted()
	{
		ClearSession();
	}

	private void OnLoginCompleted(LoginRequestTask.LoginResult result)
	{
		// IsLoaded is set only here, and SessionHolder.HasSession reads it; a later start, failure
		// or clear resets it.
		UpdateSessionInfo(new SessionInfo
		{
			AccessToken = result.AccessToken,
			Settings = result.Settings,
			Localization = result.Localization,
			LogSettings = result.LogSettings,
			IsLoaded = true
		});
	}

	private void OnLoginFailed()
	{
		ClearSession();
	}

	private void OnLoginError(string message)
	{
		// An error message leaves the session as it is; only Failed, Started or SessionCleared
		// reset it.
		Logger.LogError(string.Format(LoginErrorMessage, message));
	}

	private void OnSessionCleared()
	{
		ClearSession();
	}
}
