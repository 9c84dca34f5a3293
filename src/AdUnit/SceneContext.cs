/*
 * A serializable struct describing the scene an ad unit sits in: lighting, indoor or outdoor
 * setting, size class, time of day, time period, an internal graphics string and a set of location
 * flags. Every type here is marked obsolete. Only the locations carry logic: they form a bit set
 * that AddLocation and RemoveLocation edit and LocationToStringArray turns back into names. Each
 * single-choice enum starts with Unspecified, whose Description is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;

namespace Evmera.AdUnit
{
    [Obsolete("Deprecated")]
    [Serializable]
    public struct SceneContext
    {
        [SerializeField]
        internal string Graphics;

        [SerializeField]
        public SceneLighting Lighting;

        [SerializeField]
        public Location Locations;

        [SerializeField]
        public AdSetting Setting;

        [SerializeField]
        public UnitSize Size;

        [SerializeField]
        public SceneTime Time;

        [SerializeField]
        public TimePeriod Period;
        
        public void AddLocation(Location location)
        {
            // OR-ing sets the bits and leaves the others alone, so adding a flag that is already
            // set changes nothing, and City | Ocean adds both at once.
            Locations |= location;
        }

        public void RemoveLocation(Location location)
        {
            // AND with the complement clears only the given bits; removing None, which is 0,
            // leaves Locations unchanged.
            Locations &= ~location;
        }

        /// <summary>
        /// The names of the set location flags, lowest first.
        /// </summary>
        public string[] LocationToStringArray()
        {
            List<string> names = new List<string>();
            // Enum.GetValues returns the values sorted by magnitude, which gives the lowest-first
            // order; for Locations = City | Ocean (68) the result is ["City", "Ocean"].
            foreach (Location location in Enum.GetValues(typeof(Location)))
            {
                // None must be skipped because (Locations & 0) == 0 holds for every value, so it
                // would otherwise always be listed.
                if (location != Location.None && (Locations & location) == location)
                {
                    names.Add(location.ToString());
                }
            }
            return names.ToArray();
        }

        [Obsolete("Deprecated")]
        public enum AdSetting
        {
            [Description(null)]
            Unspecified,
            [Description("Indoor")]
            Indoor,
            [Description("Outdoor")]
            Outdoor,
            [Description("Other")]
            Other
        }

        [Obsolete("Deprecated")]
        [Flags]
        public enum Location
        {
            /// <summary>
            /// None stays 0 and every other member is a distinct power of two, so any combination
            /// splits back into exactly one set of names.
            /// </summary>
            None = 0,
            Forest = 1,
            Dessert = 2,
            City = 4,
            Suburb = 8,
            Industrial = 16,
            Space = 32,
            Ocean = 64,
            Arena = 128,
            Other = 256
        }

        [Obsolete("Deprecated")]
        public enum SceneLighting
        {
            [Description(null)]
            Unspecified,
            [Description("Light")]
            Light,
            [Description("Dark")]
            Dark,
            [Description("Other")]
            Other
        }

        [Obsolete("Deprecated")]
        public enum SceneTime
        {
            [Description(null)]
            Unspecified,
            [Description("Day")]
            Day,
            [Description("Night")]
            Night,
            [Description("Other")]
            Other
        }

        [Obsolete("Deprecated")]
        public enum TimePeriod
        {
            [Description(null)]
            Unspecified,
            [Description("Past")]
            Past,
            [Description("Present")]
            Present,
            [Description("Future")]
            Future,
            [Description("Other")]
            Other
        }

        [Obsolete("Deprecated")]
        public enum UnitSize
        {
            /// <summary>
            /// S starts at 1, so default(UnitSize), the value of a field that was never set, is 0
            /// and matches no member.
            /// </summary>
            S = 1,
            M,
            L,
            Other
        }
    }
}
