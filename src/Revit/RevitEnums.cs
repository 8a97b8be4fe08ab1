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

    public enum InstanceVsSymbol
    {
        INSTANCE,
        SYMBOL,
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
