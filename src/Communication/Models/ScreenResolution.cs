/*
 * Copies width and height from a Unity Resolution into a small struct, leaving its other fields
 * out.
 */
using UnityEngine;

namespace Evmera.Communication.Models
{
    internal struct ScreenResolution
    {
        public int width { get; set; }
        public int height { get; set; }

        /// <summary>
        /// this() zeroes the backing fields first, which C# needs before a struct constructor sets
        /// auto-properties.
        /// </summary>
        public ScreenResolution(Resolution resolution) : this()
        {
            width = resolution.width;
            height = resolution.height;
        }
    }
}
