namespace Evmera.Ads.Views
{
    /// <summary>
    /// Base of the debug panel's platform components, which release what they hold on Dispose.
    /// </summary>
    internal abstract class ComponentBase
    {
        internal abstract void Dispose();
    }
}
