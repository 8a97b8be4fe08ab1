using System;
using System.IO;

namespace Talnelia.Revit.Automation {
    public static class AutomationUtil {
        /// <summary>
        /// The executable of the running Revit, which the scheduled task starts again: argv[0] of
        /// the command line ShanghaiApp reads.
        /// </summary>
        public static string GetRevitPath() {
            return Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
        }
    }
}
