/*
 * Serializable log entry that stores the level, logger, value and creation time as plain strings.
 */
using System;

namespace Evmera.AdDebug
{
    [Serializable]
    internal struct Log
    {
        public string level;
        public string logger;
        public string value;
        public string createdAt;
    }
}
