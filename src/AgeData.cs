/*
 * Holds an encoded year and an offset, and derives a birth year from them by subtraction.
 */
using Evmera.Communication.Models;


using Evmera.Utility.Misc;

namespace Evmera
{
	public class AgeData
	{
		private readonly int encodedYear;
		private readonly ushort yearOffset;

		public AgeData(int encodedYear, ushort yearOffset)
		{
			this.encodedYear = encodedYear;
			this.yearOffset = yearOffset;
		}

        public int GetYearOfBirth() {
            // Example: encodedYear 830000 and yearOffset 10 give 1990.
            return encodedYear - yearOffset - 828000;
        }
	}
}
