/*
 * Reports the toggle as disabled, with the current state always StateOff (0).
 */
namespace Evmera.Ads.Contracts
{
    internal static class ToggleStates
    {
        public const int StateOff = 0;
        public const int StateOn = 1;

        public static bool IsEnabled => false;

        public static int CurrentState => StateOff;
    }
}
