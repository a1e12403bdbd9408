/*
 * Defines flags for how often a command-line argument may occur, and an error-reporting callback.
 */
using System;

namespace Rsdn.CommandLine
{
    [Flags]
    public enum ArgumentType
    {
        Required = 1,
        Unique = 2,
        Multiple = 4,
        AtMostOnce = 0,
        LastOccurenceWins = Multiple,
        MultipleUnique = Multiple | Unique,
    }

    public delegate void ErrorReporter(string message);
}
