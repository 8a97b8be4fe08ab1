/*
 * Gives typed access to the strings and bitmaps stored under the base name
 * Talnelia.Revit.Properties.Resources in this assembly. All of them go through one ResourceManager
 * that is created on first use. Each property looks its value up again on every read, in Culture,
 * which means the current UI culture while it is null.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Talnelia.Revit.Properties
{
    /// <summary>
    /// Texts and button images of the add-in's forms (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager s_ResourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on the first read; every later read returns the same manager.
                if (s_ResourceManager == null)
                {
                    s_ResourceManager = new ResourceManager("Talnelia.Revit.Properties.Resources", typeof(Resources).Assembly);
                }
                return s_ResourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null for a name with no entry.
        /// </summary>
        internal static string Title { get { return ResourceManager.GetString("Title", Culture); } }
        internal static string NoteImport { get { return ResourceManager.GetString("NoteImport", Culture); } }
        internal static string NoteExport { get { return ResourceManager.GetString("NoteExport", Culture); } }
        internal static string Loading { get { return ResourceManager.GetString("Loading", Culture); } }

        internal static Bitmap Cancel { get { return GetBitmap("Cancel"); } }
        internal static Bitmap ImportButton { get { return GetBitmap("ImportButton"); } }
        internal static Bitmap NextButton { get { return GetBitmap("NextButton"); } }
        internal static Bitmap Add_NewRecord { get { return GetBitmap("Add_NewRecord"); } }
        internal static Bitmap Settings { get { return GetBitmap("Settings"); } }
        internal static Bitmap Profile { get { return GetBitmap("Profile"); } }
        internal static Bitmap Automation { get { return GetBitmap("Automation"); } }
        internal static Bitmap ExportButton { get { return GetBitmap("ExportButton"); } }

        private static Bitmap GetBitmap(string name)
        {
            // A missing name gives null, which the cast passes through; an entry that is not a
            // Bitmap throws InvalidCastException.
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }
    }
}
