using System.Drawing;
using System.Resources;

namespace Talnelia.Licensing.Properties
{
    /// <summary>
    /// The images of this part's banner, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("Talnelia.Revit.Licensing.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap TalneliaBlocks => (Bitmap)ResourceManager.GetObject("TalneliaBlocks");

        internal static Bitmap TalneliaText => (Bitmap)ResourceManager.GetObject("TalneliaText");
    }
}
