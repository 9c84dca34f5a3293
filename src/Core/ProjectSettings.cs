namespace Evmera.Core
{
    internal abstract class AdSelectorBase
    {
        public abstract SelectionResult SelectAd(StateBase state);
    }

    /// <summary>
    /// Explicit values 0 to 2 keep results stable even if members are reordered.
    /// </summary>
    internal enum SelectionResult
    {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2
    }
}
