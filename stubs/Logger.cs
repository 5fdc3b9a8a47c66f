// Stand-in for the outside log utility, which can't be had here: it hands each line on to
// System.Diagnostics.Trace, with the level as its category.
using System.Diagnostics;

namespace Lenovo.VantageService.Utilities.LogUtil
{
    /// <summary>
    /// Static log utility with the one level the library uses.
    /// </summary>
    public static class Logger
    {
        public enum Level
        {
            Debug
        }

        public static void Log(Level level, string message)
        {
            Trace.WriteLine(message, level.ToString());
        }
    }
}
