/*
 * Models a table of element types (symbols) for one Revit category, on top of TableInfo with a
 * SymbolList as its rows. The category comes either straight from a BuiltInCategory or parsed out
 * of a resource id. Add places the family-name or name column at index 1 and the type-mark column
 * at index 2 once the table is long enough. The ReflectType overloads add columns from a type's
 * properties, always skipping a fixed set of names.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
namespace Talnelia.Revit
{
    public class SymbolTableInfo : TableInfo
    {
        private bool m_ParameterInOrder = false;

        /// <summary>
        /// Rows may be added. The category is parsed from resId when it has the instance prefix and
        /// symbol suffix.
        /// </summary>
        public SymbolTableInfo(string  resId, bool parameterInOrder = false)
            : base(resId, new SymbolList())
        {
            m_ParameterInOrder = parameterInOrder;
            m_CanAddRow = true;
            GetCategory(resId);
        }

        /// <summary>
        /// The table id is the category's enum name followed by the symbol suffix.
        /// </summary>
        public SymbolTableInfo(BuiltInCategory categoryId, bool parameterInOrder = false)
            : base(categoryId.ToString() + Talnelia.Revit.InstanceVsSymbol.SYMBOL, new SymbolList())
        {
            Category = categoryId;
            m_ParameterInOrder = parameterInOrder;
            m_CanAddRow = true;
        }

        /// <summary>
        /// Empty, so nothing is marked required here. Required columns come from Add and from
        /// ColumnInfo defaults.
        /// </summary>
        public override void SetRequiredFields()
        {
        }

        private void GetCategory(string resId)
        {
            // Example: INSTANCE + "OST_Walls" + SYMBOL yields "OST_Walls". A resId without both
            // affixes leaves Category unchanged.
            if (resId.StartsWith(Talnelia.Revit.InstanceVsSymbol.INSTANCE) && resId.EndsWith(Talnelia.Revit.InstanceVsSymbol.SYMBOL))
            {
                string cat = resId.Substring(Talnelia.Revit.InstanceVsSymbol.INSTANCE.Length, 
                    resId.Length - Talnelia.Revit.InstanceVsSymbol.INSTANCE.Length - Talnelia.Revit.InstanceVsSymbol.SYMBOL.Length);
                if (!Enum.TryParse(cat, out Category))
                {
                    Category = BuiltInCategory.INVALID;
                }
            }
        }

        public override string TableName
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Name-like columns become editable at creation and required. Unless parameter order is
        /// kept, they go to index 1 when at least two columns already exist.
        /// </summary>
        public override void Add(ColumnInfo columnInfo)
        {
            if ( columnInfo.BuiltInParameter == BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM
                || columnInfo.Name == Talnelia.Revit.Names.Name_Label )
            {
                // named building elements
                columnInfo.EditableAtNew = true;
                columnInfo.SetRequired();
                if ( !m_ParameterInOrder)
                {
                    // With fewer columns, the name column falls through to the type-mark check and
                    // is then appended.
                    if (this.Count >= 2)
                    {
                        Insert(1, columnInfo);
                        return;
                    }
                }
            }
            // This reordering applies whether or not parameter order is kept.
            if (columnInfo.ColumnId == Talnelia.Revit.Names.Mark_TypeId
                || columnInfo.Name == Talnelia.Revit.Names.Type_Mark)
            {
                // building elemement name

                if (this.Count >= 3)
                {
                    Insert(2, columnInfo);
                    return;
                }
            }
            base.Add(columnInfo);
        }

        public override void ReflectType(string typeName)
        {
            ReflectTypeIgnoringExceptions(typeName, null, null, null);
        }

        public override void ReflectType(string typeName, string[] columnsToIgnore, string[] columnsForcedToBeReadonly)
        {
            ReflectTypeIgnoringExceptions(typeName, columnsToIgnore, columnsForcedToBeReadonly, null);
        }

        /// <summary>
        /// Maps the Type_Mark property to the Mark_TypeId column id so Add recognizes it.
        /// </summary>
        public override void ReflectType2(string typeName, string[] columnsToIgnore)
        {
            ReflectTypeIgnoringExceptions(typeName, columnsToIgnore, null, new Dictionary<string, string>()
            {
                { Talnelia.Revit.Names.Type_Mark, Talnelia.Revit.Names.Mark_TypeId }
            });
        }

        private void ReflectTypeIgnoringExceptions(string typeName, string[] columnsToIgnore, string[] columnsForcedToBeReadonly, Dictionary<string, string> propertyNameAndColumnIdMap)
        {
            // Always added to the ignore list. A null columnsToIgnore uses only these names.
            string[] exceptions = { "BimOnlyLib", "Revit", "Record", "OverrideGraphicSettingsCollection" };
            if (columnsToIgnore == null)
            {
                AddColumnsAccordingToType(typeName, exceptions, columnsForcedToBeReadonly, propertyNameAndColumnIdMap);
            }
            else
            {
                List<string> ignored = new List<string>(columnsToIgnore);
                ignored.AddRange(exceptions);
                AddColumnsAccordingToType(typeName, ignored.ToArray(), columnsForcedToBeReadonly, propertyNameAndColumnIdMap);
            }
        }

        public override bool IsElementType()
        {
            return true;
        }

    }
}
