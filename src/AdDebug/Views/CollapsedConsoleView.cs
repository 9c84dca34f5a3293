/*
 * Console log view that keeps at most six text lines before recycling them.
 */
namespace Evmera.AdDebug.Views
{
    internal class CollapsedConsoleView : ConsoleLogView
    {
        public override int GetMaxEntries()
        {
            return 6;
        }
    }
}
