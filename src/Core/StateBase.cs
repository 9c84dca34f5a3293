/*
 * Abstract base for ad states: each subclass reports its own Phase, and a shared integer level
 * starts at zero.
 */
namespace Evmera.Core
{
	internal abstract class StateBase
	{
		public enum Phase
		{
			Unset,
			Loading,
			Loaded,
			Showing,
			Hidden,
			Failed,
			Closed
		}
        private int level;
		public abstract StateBase.Phase GetPhase();
        public int GetLevel()
		{
            return level;
		}
        public void SetLevel(int value)
		{
            level = value;
		}
	}
}
