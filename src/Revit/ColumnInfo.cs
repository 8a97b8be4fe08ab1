/*
 * Describes one column of a table built over Revit elements: its id, display name, the data type
 * it is stored as and the type it is shown as, and the flags that decide whether it is read-only,
 * shown, required or tied to another table. A column is backed by a built-in Revit parameter, by a
 * .NET property found through reflection, or by a bare id. Each constructor fills the id, resolves
 * the display name through OurResources and sets both data types. The parameter, property and
 * plain-id paths then call SetDefaultRequired. IsReadonly combines a forced flag with either the
 * property's setter or a settable parameter flag.
 */
using System;
using System.Reflection;
using Autodesk.Revit.DB;

namespace Talnelia.Revit
{
    /// <summary>
    /// A column linking to another table. It is built exactly like a parameter column and differs
    /// only in m_Foreign, which CombineFamilyNameInDisplay needs.
    /// </summary>
    public class ForeignColumn : ColumnInfo
    {
        public ForeignColumn(BuiltInParameter parameterId, DataType dataType, bool editableAtNew = false, bool forcedReadOnly = false, bool allowInitialEditing = false, bool useValueString = false, bool alwaysCombineFamilyNameInDisplay = false,
    int defaultValue = 0, bool required = false)
            : base( parameterId, dataType, editableAtNew, forcedReadOnly, allowInitialEditing, useValueString, alwaysCombineFamilyNameInDisplay, 
                  defaultValue, required)
        {
            // Set after the base constructor has run. Nothing in Initialize reads m_Foreign, so
            // the id, name and types come out the same as for a plain column.
            m_Foreign = true;
        }

    }

    public class ColumnInfo
    {
        private string m_columnId;
        private string m_name;
        private bool m_parameterIsReadonly;
        private PropertyInfo m_PropertyInfo;
        private bool m_ReadableInReality;
        private BuiltInParameter m_builtInParameter;
        private DataType m_FormattedDataType;
        private DataType m_StorageType;
        protected bool m_ForcedReadonly;
        private bool m_IsBoolean;
        private bool m_EditableAtNew;
        protected bool m_Foreign;
        private bool m_Hidden;
        private bool m_AllowInitialEditing;
        private bool m_ReadonlyFinal;
        private bool m_Required;

        public bool m_ToSkip = false;
        public string m_ForeignTableId;
        public string m_ForeignTableName;
        public string m_ForeignNameFieldId;
        protected bool m_UseValueString = false;

        private bool m_AlwaysCombineFamilyNameInDisplay = false;
        private int m_DefaultValue = 0;


        /// <summary>
        /// Starting state shared by every constructor: hidden, parameter read-only, not required
        /// and not foreign. CustomColumnInfo and NaturalColumnInfo reach it implicitly, so they
        /// keep these values unless they override them.
        /// </summary>
        protected ColumnInfo()
        {
            m_PropertyInfo = null;
            m_parameterIsReadonly = true;
            m_ReadableInReality = true;
            m_ForcedReadonly = false;
            m_IsBoolean = false;
            m_ReadonlyFinal = true;
            m_EditableAtNew = false;
            m_Foreign = false;
            m_Hidden = true;
            m_Required = false;
            m_AllowInitialEditing = false;
            m_AlwaysCombineFamilyNameInDisplay = false;
            m_DefaultValue = 0;
        }

        /// <summary>
        /// Column backed by a built-in parameter. The options are stored before Initialize because
        /// Initialize ends in SetDefaultRequired. That call can only raise m_Required to true, so
        /// required: false cannot undo a default. Example: ALL_MODEL_MARK becomes id
        /// "ColN_BP_ALL_MODEL_MARK", which is then required and visible.
        /// </summary>
        public ColumnInfo(BuiltInParameter parameterId, DataType dataType, bool editableAtNew = false, bool forcedReadOnly = false, bool allowInitialEditing = false, bool useValueString = false, bool alwaysCombineFamilyNameInDisplay = false,
            int defaultValue = 0, bool required = false)
            :this()
        {
            m_ForcedReadonly = forcedReadOnly;
            m_AllowInitialEditing = allowInitialEditing;
            m_UseValueString = useValueString;
            m_AlwaysCombineFamilyNameInDisplay = alwaysCombineFamilyNameInDisplay;
            m_DefaultValue = defaultValue;
            m_Required = required;
            Initialize("ColN_BP_" + Enum.GetName(typeof(BuiltInParameter), parameterId),
                parameterId, dataType, editableAtNew);
        }

        /// <summary>
        /// Column backed by a reflected property. An empty columnId builds the id from the property
        /// name, and the name falls back to the property name when the resources have no entry. A
        /// given id keeps the id itself as the fallback name. A null id takes the first branch.
        /// </summary>
        public ColumnInfo(PropertyInfo propertyInfo, string columnId, bool forcedReadonly)
            :this()
        {
            // INVALID, together with the property set below, makes IsPropertyBased true.
            m_builtInParameter = BuiltInParameter.INVALID;
            m_columnId = columnId;
            if (m_columnId != string.Empty)
            {
                m_name = OurResources.GetColumnName(m_columnId);
            }
            else
            {
                m_columnId = "ColN_Net_" + propertyInfo.Name;
                m_name = OurResources.TestColumnName(m_columnId);
                if (m_name == null) m_name = propertyInfo.Name;
            }
            m_ForcedReadonly = forcedReadonly;
            m_PropertyInfo = propertyInfo;
            // Uses the short CLR type name. Int32 maps to INTEGER for both types. Double is stored
            // as DOUBLE and shown as TEXT. Boolean is stored as BOOLEAN, shown as TEXT and flagged
            // IsBoolean.
            SetDataType(m_PropertyInfo.PropertyType.Name);
            SetDefaultRequired();
        }

        /// <summary>
        /// Both types are taken as given, with none of the DOUBLE or BOOLEAN conversion that
        /// StorageAndFormattedType applies.
        /// </summary>
        public ColumnInfo(string columnId, DataType dataType, bool required = false)
            :this()
        {
            m_columnId = columnId;
            m_FormattedDataType = dataType;
            m_StorageType = dataType;
            m_builtInParameter = BuiltInParameter.INVALID;
            m_name = OurResources.GetColumnName(m_columnId);
            m_Required = required;
            SetDefaultRequired();
        }

        public DataType FormattedDataType
        {
            get { return m_FormattedDataType; }
            set { m_FormattedDataType = value; }
        }

        public Type SystemType
        {
            get
            {
                return Type.GetType(TypeName);  
            }
        }

        public DataType StorageType
        {
            get { return m_StorageType; }
        }

        public string ColumnId
        {
            get { return m_columnId; }
            set { m_columnId = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public BuiltInParameter BuiltInParameter
        {
            get { return m_builtInParameter; }
            set { m_builtInParameter = value; }
        }

        public bool IsPropertyBased
        {
            get { return m_PropertyInfo != null && m_builtInParameter == BuiltInParameter.INVALID; }
        }

        public bool ParameterIsReadonly
        {
            get
            {
                return m_parameterIsReadonly;
            }
            // Ignored for property-based columns, whose read-only state comes from the property
            // setter instead.
            set
            {
                if ( !IsPropertyBased)
                {
                    m_parameterIsReadonly = value;
                }
            }
        }

        public bool PropertyIsReadonly
        {
            get
            {

                // A column with no property counts as read-only here.
                return (m_PropertyInfo == null) || !( m_PropertyInfo.CanWrite);

            }
        }

        public bool ForcedReadonly
        {
            get { return m_ForcedReadonly; }
        }

        /// <summary>
        /// The forced flag wins. A property with a public setter still reads as read-only when
        /// forced.
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                if (m_ForcedReadonly) return true;
                if (IsPropertyBased)
                {
                    return PropertyIsReadonly;
                }
                else
                {
                    return m_parameterIsReadonly;
                }
            }
        }

        public PropertyInfo Property { get => m_PropertyInfo; }

        public bool ReadableInReality
        {
            get { return m_ReadableInReality; }
            set { m_ReadableInReality = value; }
        }

        public bool AllowInitialEditing { get => m_AllowInitialEditing; }
        public bool IsBoolean { get => m_IsBoolean; }
        public int DefaultValue { get => m_DefaultValue; }

        public void SetReadonlyFinal( bool readonlyFinal)
        {
            m_ReadonlyFinal = readonlyFinal;
        }

        /// <summary>
        /// AllowInitialEditing overrides whatever SetReadonlyFinal stored. Without either, the
        /// value stays true from the base constructor.
        /// </summary>
        public bool ReadonlyFinal
        {
            get
            {
                if (m_AllowInitialEditing)
                {
                    return false;
                }
                return m_ReadonlyFinal;
            }
        }

        public bool EditableAtNew
        {
            get { return m_EditableAtNew; }
            set { m_EditableAtNew = value; }
        }

        public bool Foreign
        {
            get
            {
                return m_Foreign;
            }
        }

        public bool Hidden
        {
            get { return m_Hidden; }
            set { m_Hidden = value; }
        }

        public bool ToDisplay
        {
            // Required columns are shown even while Hidden is true.
            get { return !m_Hidden || m_Required; }
        }

        public bool Required
        {
            get { return m_Required; }
        }

        public bool UseValueString
        {
            get { return m_UseValueString; }
        }

        public void SetRequired()
        {
            m_Required = true;
            Hidden = false;
        }

        protected void SetInitialEditing(bool allowInitialEditing)
        {
            m_AllowInitialEditing = allowInitialEditing;
        }

        /// <summary>
        /// Appends "!" on every call, so two calls give "id!!". The name is looked up again for the
        /// new id and falls back to that id.
        /// </summary>
        public void SetUseTypeName()
        {
            m_columnId += "!";
            m_name = OurResources.GetColumnName(m_columnId);
        }

        public bool CombineFamilyNameInDisplay
        {
            get
            {
                // Applies only to foreign columns. It is true for the family-and-type-names
                // parameter, or for any parameter when the constructor option was set.
                return m_Foreign && ( m_builtInParameter == BuiltInParameter.SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM || m_AlwaysCombineFamilyNameInDisplay);
            }
        }

        protected void Initialize(string columnId, BuiltInParameter parameterId, DataType dataType, bool editableAtNew)
        {
            // Set first because StorageAndFormattedType checks the built-in parameter.
            m_builtInParameter = parameterId;
            m_EditableAtNew = editableAtNew;
            m_columnId = columnId;
            StorageAndFormattedType(dataType);
            m_name = OurResources.GetColumnName(m_columnId);
            SetDefaultRequired();
        }

        public void ReInit()
        {
            // Hides every column again except required ones.
            if (!Required)
            {
                m_Hidden = true;
            }
        }

        /// <summary>
        /// DOUBLE is stored as DOUBLE and shown as TEXT. The family-and-type-names parameter
        /// becomes TEXT for both types whatever type was passed. BOOLEAN becomes TEXT for both and
        /// sets IsBoolean. Any other type is stored and shown unchanged.
        /// </summary>
        protected virtual void StorageAndFormattedType(DataType dataType)
        {
            
            m_StorageType = dataType;
            if (m_StorageType == DataType.DOUBLE || m_builtInParameter == BuiltInParameter.SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM)
            {
                m_FormattedDataType = DataType.TEXT;
                if (m_builtInParameter == BuiltInParameter.SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM)
                {
                    m_StorageType = DataType.TEXT;
                }
            }
            else if (m_StorageType == DataType.BOOLEAN)
            {
                m_FormattedDataType = DataType.TEXT;
                m_StorageType = DataType.TEXT;
                m_IsBoolean = true;
            }
            else
            {
                m_FormattedDataType = m_StorageType;
            }

        }

        /// <summary>
        /// Unlike StorageAndFormattedType, Boolean keeps BOOLEAN as its storage type here. Any
        /// unlisted name, such as DateTime, falls to TEXT.
        /// </summary>
        private bool SetDataType(string typeName)
        {
            switch (typeName)
            {
                case "Boolean":
                    m_FormattedDataType = DataType.TEXT;
                    m_StorageType = DataType.BOOLEAN;
                    m_IsBoolean = true;
                    break;
                case "Integer":
                case "Int":
                case "Int32":
                case "Number":
                    m_FormattedDataType = DataType.INTEGER;
                    m_StorageType = DataType.INTEGER;
                    break;

                case "Double":
                case "Single":
                case "System.Double":
                    m_FormattedDataType = DataType.TEXT;
                    m_StorageType = DataType.DOUBLE;
                    break;
  
                case "String":
                    m_FormattedDataType = DataType.TEXT;
                    m_StorageType = DataType.TEXT;
                    break;
                default:
                    m_FormattedDataType = DataType.TEXT;
                    m_StorageType = DataType.TEXT;
                    break;
            }
            return true;
        }

        private string TypeName
        {
            get
            {
                string result = "";
                // Follows the formatted type. Any value other than INTEGER, DOUBLE or TEXT leaves
                // the result empty.
                switch (m_FormattedDataType)
                {
                    case DataType.INTEGER:
                        result = "System.Int32";
                        break;
                    case DataType.DOUBLE:
                        result = "System.Double";
                        break;
                    case DataType.TEXT:
                        result = "System.String";
                        break;
                }
                return result;
            }
        }

        public string StorageTypeName
        {

            get
            {
                string result = "";
                // Same mapping as TypeName plus BOOLEAN, since storage can hold BOOLEAN while the
                // formatted type is TEXT.
                switch (m_StorageType)
                {
                    case DataType.INTEGER:
                        result = "System.Int32";
                        break;
                    case DataType.DOUBLE:
                        result = "System.Double";
                        break;
                    case DataType.TEXT:
                        result = "System.String";
                        break;
                    case DataType.BOOLEAN:
                        result = "System.Boolean";
                        break;
                }
                return result;
            }
        }

        private void SetDefaultRequired()
        {
            // These two ids are always made required and visible, whichever constructor produced
            // them.
            if (m_columnId == "ColN_BP_ALL_MODEL_MARK" 
                || m_columnId == "ColN_BP_SYMBOL_NAME_PARAM")
            {
                m_Required = true;
                Hidden = false;
            }
        }
    }

    /// <summary>
    /// A column whose name is its id, with no resource lookup.
    /// </summary>
    public class CustomColumnInfo : ColumnInfo
    {
        public CustomColumnInfo(string columnId, DataType dataType, bool forcedReadonly = false)
        {
            ColumnId = columnId;
            StorageAndFormattedType(dataType);
            BuiltInParameter = BuiltInParameter.INVALID;
            Name = columnId;

            // This setter takes effect because the column has no property. The base default of
            // read-only is therefore replaced by forcedReadonly.
            ParameterIsReadonly = forcedReadonly;
            m_ForcedReadonly = forcedReadonly;
        }
    }

    /// <summary>
    /// A column named directly from columnName. The parameter flag stays read-only from the base
    /// constructor, so IsReadonly is true. allowInitialEditing only clears ReadonlyFinal.
    /// </summary>
    public class NaturalColumnInfo : ColumnInfo
    {
        public NaturalColumnInfo(string columnName, DataType dataType, bool allowInitialEditing = false )
        {
            ColumnId = columnName;
            StorageAndFormattedType(dataType);
            BuiltInParameter = BuiltInParameter.INVALID;
            Name = columnName;
            SetInitialEditing(allowInitialEditing);
        }

    }

    /// <summary>
    /// Pairs a table id with a column id.
    /// </summary>
    struct StringPair
    {
        public string TableId;
        public string ColumnId;
        public StringPair(string tableId, string columnId)
        {
            TableId = tableId;
            ColumnId = columnId;
        }
    }
}
