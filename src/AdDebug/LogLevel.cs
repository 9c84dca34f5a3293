/*
 * Bit-flag log levels: None is zero and Debug, Warning and Error are separate bits, so they can be
 * combined with bitwise OR.
 */
using System;

namespace Evmera.AdDebug
{
    [Flags]
    public enum LogLevel
    {
        None = 0,
        Debug = 1,
        Warning = 2,
        Error = 4
    }
}
