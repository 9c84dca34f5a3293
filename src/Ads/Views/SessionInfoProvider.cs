using Evmera.Core2;
using Evmera.Downloads;

namespace Evmera.Ads.Views;

/// <summary>
/// Sealed, so the login handlers below cannot be overridden.
/// </summary>
internal sealed class SessionInfoProvider : ISessionState
{
	/// <summary>
	/// Both registries are readonly and can only be assigned in a constructor.
	/// </summary>
	private readonly CallbackRegistry primarySession;

	private readonly CallbackRegistry secondarySession;

	private SessionInfo sessionInfo;

	private CallbackRegistry GetPrimarySession()
	{
		return null;
	}

	private CallbackRegistry GetSecondarySession()
	{
		return null;
	}

	private void SubscribeEvents()
	{
	}

	private void UnsubscribeEvents()
	{
	}

	public SessionInfo GetSessionInfo()
	{
		return default(SessionInfo);
	}

	public void UpdateSessionInfo(SessionInfo info)
	{
	}

	public void ClearSession()
	{
	}

	private void OnLoginStarted()
	{
	}

	/// <summary>
	/// Takes the nested LoginResult type of LoginRequestTask.
	/// </summary>
	private void OnLoginCompleted(LoginRequestTask.LoginResult result)
	{
	}

	private void OnLoginFailed()
	{
	}

	private void OnLoginError(string message)
	{
	}

	private void OnSessionCleared()
	{
	}
}
