using System.Collections.Generic;

namespace Evmera.Utility.Misc
{
    /// <summary>
    /// Local feature switches by name; the login sends them as its local settings.
    /// </summary>
    internal class EvmeraLocalFeatures : Dictionary<string, bool>
    {
    }
}
