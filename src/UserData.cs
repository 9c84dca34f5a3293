using System.Collections.Generic;
using Evmera.Native;

namespace Evmera;

/// <summary>
/// All setters are private, so values change only inside this class, for example through
/// UpdateIABData.
/// </summary>
public class UserData
{
	/// <summary>
	/// These messages name the field whose absence stopped initialization.
	/// </summary>
	private const string MissingAgeSegmentMessage = "MelleRex failed to initialize due to missed AgeSegment";

	private const string MissingGenderMessage = "MelleRex failed to initialize due to missed Gender";

	private const string MissingUserDataMessage = "MelleRex failed to initialize due to missed UserData. UserData is required.";

	public string ConsentString { get; private set; }

	public int GDPR { get; private set; }

	public string USPrivacyString { get; private set; }

	public AgeSegment UserAgeGroup { get; private set; }

	public Gender UsersGender { get; private set; }

	public int YearOfBirth { get; private set; }

	public bool IsChild => false;

	/// <summary>
	/// Static so either argument can be passed without an instance method call on it.
	/// </summary>
	public static bool IsTheSame(UserData source, UserData comparator)
	{
		return false;
	}

	public static bool IsValid(UserData userData)
	{
		return false;
	}

	internal void UpdateIABData(NativeIABData iabData)
	{
	}

	/// <summary>
	/// Converts the user data into string key-value pairs.
	/// </summary>
	public static Dictionary<string, string> GetModel(UserData data)
	{
		return null;
	}
}
