/*
 * Holds a player's age group, gender, birth year and consent fields, with static helpers that
 * accept null. IsValid checks for null, then age, then gender, logs the first problem it finds and
 * returns whether none was found. IsTheSame compares every field by value. GetModel flattens the
 * data into a string dictionary. The consent fields stay unset until UpdateIABData copies them in.
 */
using System.Collections.Generic;
using Evmera.Logging;
using Evmera.Native;

namespace Evmera;

public class UserData
{
	private const string MissingAgeSegmentMessage = "MelleRex failed to initialize due to missed AgeSegment";

	private const string MissingGenderMessage = "MelleRex failed to initialize due to missed Gender";

	private const string MissingUserDataMessage = "MelleRex failed to initialize due to missed UserData. UserData is required.";

	public string ConsentString { get; private set; }

	public int GDPR { get; private set; }

	public string USPrivacyString { get; private set; }

	public AgeSegment UserAgeGroup { get; private set; }

	public Gender UsersGender { get; private set; }

	public int YearOfBirth { get; private set; }

	/// <summary>
	/// Only the Child segment counts; Undefined and every other segment give false.
	/// </summary>
	public bool IsChild => UserAgeGroup == AgeSegment.Child;

	/// <summary>
	/// What a game knows of its player; the consent fields come from UpdateIABData.
	/// </summary>
	public UserData(AgeSegment ageSegment, Gender gender, int yearOfBirth)
	{
		UserAgeGroup = ageSegment;
		UsersGender = gender;
		YearOfBirth = yearOfBirth;
	}

	public static bool IsTheSame(UserData source, UserData comparator)
	{
		if (source == null || comparator == null)
		{
			// Two nulls count as equal, while one null against an instance does not.
			return source == comparator;
		}
		// String fields are compared by value, so two separately built but identical consent
		// strings match.
		return source.ConsentString == comparator.ConsentString && source.GDPR == comparator.GDPR
			&& source.USPrivacyString == comparator.USPrivacyString && source.UserAgeGroup == comparator.UserAgeGroup
			&& source.UsersGender == comparator.UsersGender && source.YearOfBirth == comparator.YearOfBirth;
	}

	public static bool IsValid(UserData userData)
	{
		// Only the first problem is reported: if both age and gender are Undefined, only the age
		// message is logged.
		string missing = userData == null ? MissingUserDataMessage
			: userData.UserAgeGroup == AgeSegment.Undefined ? MissingAgeSegmentMessage
			: userData.UsersGender == Gender.Undefined ? MissingGenderMessage
			: null;
		if (missing != null)
		{
			Logger.LogError(missing);
		}
		// Returns false exactly when a message was logged.
		return missing == null;
	}

	/// <summary>
	/// Takes the consent string, the US privacy string and the GDPR flag from the platform.
	/// </summary>
	internal void UpdateIABData(NativeIABData iabData)
	{
		// All three consent fields are replaced together, while age, gender and birth year stay as
		// the constructor set them.
		ConsentString = iabData.ConsentString;
		USPrivacyString = iabData.USPrivacyString;
		GDPR = iabData.GDPR;
	}

	public static Dictionary<string, string> GetModel(UserData data)
	{
		if (data == null)
		{
			return null;
		}
		// Enums are written by name and numbers in decimal, so a GDPR value of 1 becomes "1". Both
		// consent strings can be null if UpdateIABData has not run.
		return new Dictionary<string, string>
		{
			{ "ageSegment", data.UserAgeGroup.ToString() },
			{ "gender", data.UsersGender.ToString() },
			{ "yearOfBirth", data.YearOfBirth.ToString() },
			{ "consentString", data.ConsentString },
			{ "gdpr", data.GDPR.ToString() },
			{ "usPrivacyString", data.USPrivacyString }
		};
	}
}
