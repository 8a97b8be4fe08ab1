using System;

namespace Talnelia.Revit
{
    /// <summary>
    /// Tag of a grid row: a row added in the grid, or a row of an element in the model.
    /// </summary>
    public class RowTag
    {
        private static RowTag s_aNewRow = new RowTag();
        private static RowTag s_anOldRowExist = new RowTag();

        public static RowTag ANewRow { get { return s_aNewRow; } }
        public static RowTag AnOldRowExist { get { return s_anOldRowExist; } }
    }

    /// <summary>
    /// Tag of the grid: whether the shown table can create elements, or is a custom table.
    /// </summary>
    public enum TableTag
    {
        AllowCreate,
        NotAllowCreate,
        CustomTable,
    }

    /// <summary>
    /// An element id taken from a grid cell, ordered by its integer value.
    /// </summary>
    public class ComparableElementId : IComparable<ComparableElementId>
    {
        private Autodesk.Revit.DB.ElementId m_ElementId;

        public ComparableElementId(int id)
        {
            m_ElementId = new Autodesk.Revit.DB.ElementId(id);
        }

        public Autodesk.Revit.DB.ElementId ElementId
        {
            get { return m_ElementId; }
        }

        public int CompareTo(ComparableElementId other)
        {
            return m_ElementId.IntegerValue.CompareTo(other.m_ElementId.IntegerValue);
        }
    }
}
