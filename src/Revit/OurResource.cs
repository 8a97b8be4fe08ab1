using System.Text;
using System.Resources;
using System.Reflection;

namespace Talnelia.Revit
{
    public static class OurNames
    {
        static ResourceManager m_Resource;

        static OurNames()
        {
            ResourceManager rm;
            Assembly assembly = Assembly.GetExecutingAssembly();
            rm = new ResourceManager("Talnelia.BimOnly.Lib.OurNames", assembly);
            m_Resource = rm;
        }

        public static string GetName(string key)
        {
            string name = m_Resource.GetString(key);
            if (name == null) return key;
            return name;
        }
    }

    public static class OurMessages
    {
        static ResourceManager m_Resource;

        static OurMessages()
        {
            ResourceManager rm;
            Assembly assembly = Assembly.GetExecutingAssembly();
            rm = new ResourceManager("BimOnlyLib.OurMessages", assembly);
            m_Resource = rm;
        }

        public static string GetString(string key)
        {
            string name = m_Resource.GetString(key);
            if (name == null) return key;
            return name;
        }
    }
}
