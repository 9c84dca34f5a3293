namespace Evmera.Core
{
    internal abstract class AdSelectorBase
    {
        public abstract SelectionResult SelectAd(StateBase state);
    }

    /// <summary>
    /// Whether a selector takes the state it was given.
    /// </summary>
    internal struct SelectionResult
    {
        public readonly bool Selected;

        public SelectionResult(bool selected)
        {
            this.Selected = selected;
        }
    }
}
