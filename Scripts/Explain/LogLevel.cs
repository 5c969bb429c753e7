/*
 * Names four log severities whose underlying values rise from 0 (Trace) to 3 (Warning).
 */
namespace Explain
{
    public enum LogLevel { Trace, Debug, Info, Warning }
}
