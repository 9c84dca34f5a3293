using System.Diagnostics;
using Evmera.Communication.Models;
using Evmera.Core2;

namespace Evmera;

public class SessionHolder
{
	/// <summary>
	/// This field is readonly, so the reference stays fixed after construction.
	/// </summary>
	private readonly SessionInfo sessionInfo;

	/// <summary>
	/// Not readonly, unlike the other fields, so the state object can be replaced later.
	/// </summary>
	private ISessionState sessionState;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly CallbackRegistry primarySession;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly CallbackRegistry secondarySession;

	/// <summary>
	/// HasSession is computed on each read and is never stored.
	/// </summary>
	public bool HasSession => false;

	internal CallbackRegistry GetPrimarySession()
	{
		return primarySession;
	}

	internal CallbackRegistry GetSecondarySession()
	{
		return secondarySession;
	}

	/// <summary>
	/// Public while most other accessors are internal, so callers outside the assembly can read the
	/// token.
	/// </summary>
	public string GetAccessToken()
	{
		return null;
	}

	internal SettingsData GetSettings()
	{
		return default(SettingsData);
	}

	internal LocalizationData GetLocalization()
	{
		return default(LocalizationData);
	}

	internal bool IsSessionActive()
	{
		return false;
	}

	public void CreateSession()
	{
	}

	public void DestroySession()
	{
	}

	internal void UpdateSessionInfo(SessionInfo info)
	{
	}

	private void ClearSessionData()
	{
	}

	private void RefreshSession()
	{
	}
}
