namespace Evmera.AdDebug.Views
{
    /// <summary>
    /// Debug button that VRInputModule highlights while the gaze rests on it.
    /// </summary>
    internal class VRButton : DebugButton
    {
    }
}
