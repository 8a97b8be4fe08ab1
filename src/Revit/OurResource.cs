using System.Text;
using System.Resources;
using System.Reflection;

namespace Talnelia.Revit
{
    /// <summary>
    /// Names from the OurNames resources; a key with no entry reads as itself.
    /// </summary>
    public static class OurNames
    {
        public const string ProfileManagementFormName = "ProfileManagementFormName";

        static ResourceManager m_Resource;

        /// <summary>
        /// The add-in's version as shown to users: the assembly's major.minor.build.
        /// </summary>
        public static string PublicVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(3); }
        }

        static OurNames()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            m_Resource = new ResourceManager("Talnelia.BimOnly.Lib.OurNames", assembly);
        }

        public static string GetName(string key)
        {
            string name = m_Resource.GetString(key);
            // ResourceManager.GetString returns null for a missing key; returning the key means
            // callers never get null.
            if (name == null) return key;
            return name;
        }
    }

    public static class OurMessages
    {
        static ResourceManager m_Resource;

        static OurMessages()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            m_Resource = new ResourceManager("BimOnlyLib.OurMessages", assembly);
        }

        public static string GetString(string key)
        {
            string name = m_Resource.GetString(key);
            if (name == null) return key;
            return name;
        }
    }

    /// <summary>
    /// Table names, column names and messages of the export/import core, read from the
    /// RDBLinkData resources by key; a key with no entry reads as itself.
    /// </summary>
    public static class OurResources
    {
        // The category table's columns: id and name go by the names the validation lists read.
        public const string Id = StringResources.IDS_RME_COL_ID;
        public const string Category = StringResources.IDS_RME_COL_NAME;
        public const string Material = "ColN_CST_MaterialId";
        public const string SharedParameterCreationFailed = "SharedParameterCreationFailed";

        public static string InsertingSharedParameterFailedFormat
        {
            get { return GetString("InsertingSharedParameterFailedFormat"); }
        }

        public static string SharedParameterPathNotSet
        {
            get { return GetString("SharedParameterPathNotSet"); }
        }

        public static string GetString(string key)
        {
            // Never null for a non-empty key; use TestColumnName to tell a missing entry from a
            // present one.
            return TestString(key) ?? key;
        }

        public static string GetColumnName(string columnId)
        {
            return GetString(columnId);
        }

        /// <summary>
        /// The column name when the resources hold one, otherwise null.
        /// </summary>
        public static string TestColumnName(string columnId)
        {
            return TestString(columnId);
        }

        /// <summary>
        /// Table ids are keyed "TabN_" + id in the resources.
        /// </summary>
        public static string GetTableName(string tableId)
        {
            // E.g. table id "Walls" is looked up as "TabN_Walls"; with no entry the bare id is
            // returned.
            return TestString("TabN_" + tableId) ?? tableId;
        }

        static string TestString(string key)
        {
            // Null or empty keys short-circuit, so GetString hands them back unchanged.
            if (string.IsNullOrEmpty(key)) return null;
            try
            {
                return Res.RDBLinkData.ResourceManager.GetString(key, Res.RDBLinkData.Culture);
            }
            catch (MissingManifestResourceException)
            {
                // A missing resource set is treated the same as a missing key.
                return null;
            }
        }
    }
}
