namespace Talnelia.Revit
{
    /// <summary>
    /// The Tag of the Node which a Column element corresponds to in TreeView.
    /// </summary>
    class ColumnNodeTag
    {
        /// <summary>
        /// TableSorter places any node carrying this tag ahead of a node without it.
        /// </summary>
        internal bool IsRequired;

        internal ColumnNodeTag(bool isRequired)
        {
            IsRequired = isRequired;
        }
    }
}
