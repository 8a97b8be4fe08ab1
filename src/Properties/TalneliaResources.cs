/*
 * Reads two named strings from the Talnelia.Properties.Resources resource through one
 * ResourceManager. The manager is created on first use, and each property looks up its string on
 * every read.
 */
using System.Resources;

namespace Talnelia.Properties
{
    /// <summary>
    /// Reads the strings of TalneliaResources.resx (embedded as Talnelia.Properties.Resources).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            // The manager is built on the first read and reused on later reads.
            get { return resourceMan ??= new ResourceManager("Talnelia.Properties.Resources", typeof(Resources).Assembly); }
        }

        internal static string WarningSetProfilePathInRegistry
        {
            get { return ResourceManager.GetString("WarningSetProfilePathInRegistry"); }
        }

        internal static string InfoExportProfile
        {
            get { return ResourceManager.GetString("InfoExportProfile"); }
        }
    }
}
