using System;

namespace Evmera.Native
{
    /// <summary>
    /// Base of a native session's platform hooks, run when the session begins, ends and resets.
    /// </summary>
    internal abstract class NativeSessionBase
    {
        public abstract void ReportIabResult(Action<string, bool, int, string> callback);

        public abstract NativeIABData RequestIabData();

        protected abstract void OnBegin();

        protected abstract void OnEnd();

        protected abstract void OnReset();
    }
}
