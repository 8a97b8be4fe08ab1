/*
 * Shared value sets for the Revit code: the kinds of parameter data, the supported database kinds,
 * the possible outcomes of an element update, and the suffixes that tell a category's instance
 * table apart from its type table.
 */
namespace Talnelia.Revit
{
    public enum DataType
    {
        INTEGER,
        DOUBLE,
        TEXT,
        COLOR,
        BOOLEAN,
        UNKNOWN,
    }

    public enum DatabaseType
    {
        Invalid,
        SQLServer,
        MSAccess,
    }

    /// <summary>
    /// Table id suffixes of a category's instance and type tables.
    /// </summary>
    public static class InstanceVsSymbol
    {
        /// <summary>
        /// Appended to a category's table id, so each category yields two ids of the form
        /// "&lt;id&gt;_INSTANCE" and "&lt;id&gt;_SYMBOL".
        /// </summary>
        public const string INSTANCE = "_INSTANCE";
        public const string SYMBOL = "_SYMBOL";
    }

    public enum UpdateResult
    {
        Unknown,
        AssemblyCode,
        Success,
        NewElement,
        Failed,
        ReadOnlyFailed,
        ElementSpecificReadOnly,
        ParameterNull,
        Exception,
        Equals,
        RolledBack,
    }
}
