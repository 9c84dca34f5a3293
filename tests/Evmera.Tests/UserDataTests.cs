/*
 * Checks UserData validation, comparison and model output, and AgeData's year of birth. Invalid
 * data is reported through the log, and LogCapture collects those messages for the asserts.
 */
using Xunit;

namespace Evmera.Tests
{
    public class UserDataTests
    {
        [Fact]
        public void AUserWithAgeSegmentAndGenderIsValid()
        {
            var user = new UserData(AgeSegment.Child, Gender.Other, 2015);

            Assert.True(UserData.IsValid(user));
            Assert.True(user.IsChild);
            // GetModel gives the enum name as text.
            Assert.Equal("Other", UserData.GetModel(user)["gender"]);
            Assert.True(UserData.IsTheSame(user, new UserData(AgeSegment.Child, Gender.Other, 2015)));
            // A different birth year alone makes IsTheSame false.
            Assert.False(UserData.IsTheSame(user, new UserData(AgeSegment.Child, Gender.Other, 2014)));
        }

        [Fact]
        public void MissingUserDataOrFieldsAreLoggedAndInvalid()
        {
            using var log = new LogCapture();

            // Each invalid case writes its own message, so the three checks below find one each.
            Assert.False(UserData.IsValid(null));
            Assert.False(UserData.IsValid(new UserData(AgeSegment.Undefined, Gender.Male, 1990)));
            Assert.False(UserData.IsValid(new UserData(AgeSegment.Adult, Gender.Undefined, 1990)));

            Assert.Contains(log.Messages, m => m.EndsWith("missed UserData. UserData is required."));
            Assert.Contains(log.Messages, m => m.EndsWith("missed AgeSegment"));
            Assert.Contains(log.Messages, m => m.EndsWith("missed Gender"));
        }

        [Fact]
        public void AgeDataDecodesTheYearOfBirth()
        {
            // Pins the year for one fixed input.
            Assert.Equal(1990, new AgeData(830000, 10).GetYearOfBirth());
        }
    }
}
