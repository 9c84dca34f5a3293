/*
 * Declares session contracts: a store that gets, updates and clears SessionInfo, a reload hook,
 * and enums for placement, logging and errors.
 */
using Evmera.Communication.Models;

namespace Evmera.Core2;

internal interface ISessionState {
	SessionInfo GetSessionInfo();
	void UpdateSessionInfo(SessionInfo sessionInfo);
	void ClearSession();
}

/// <summary>
/// SessionInfo is a struct, so a returned SessionInfo is a copy; editing that copy leaves the
/// stored value unchanged.
/// </summary>
internal struct SessionInfo {
	public string AccessToken;
	public SettingsData Settings;
	public LocalizationData Localization;
	public LogSettingsModel LogSettings;
	public bool IsLoaded;
}

internal interface IReloadable {
	void Reload();
}

internal static class SessionFlags {
	public enum PlacementKind {
		Top = 0,
		Center = 1,
		Bottom = 2
	}

	public enum LogLevel {
		Debug = 0,
		Info = 1,
		Warning = 2
	}

	internal enum ErrorKind {
		None = 0,
		Fatal = 1
	}
}
