// Stand-in for the code's string-hiding helper (DebugGuard.StringTable and StringLookup.StringTable),
// which is not shipped. It never decodes anything: each id gives a placeholder made from the id alone.
namespace DebugGuard
{
    public static class StringTable
    {
        public static string Get(int id)
        {
            return "_" + id;
        }
    }
}

namespace StringLookup
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return DebugGuard.StringTable.Get(id);
        }

        public static string Get(int id)
        {
            return DebugGuard.StringTable.Get(id);
        }
    }
}
