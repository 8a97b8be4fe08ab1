using System;
using System.Collections;
using System.Windows.Forms;

namespace Talnelia.Revit
{
    /// <summary>
    /// https://docs.microsoft.com/en-us/dotnet/framework/winforms/controls/how-to-automatically-sort-the-treeview-nodes-on-insertion
    /// </summary>
    public class TableSorter : IComparer
    {
        public TableSorter()
        {
        }
        public int Compare(Object x, Object y)
        {
            var node1 = x as TreeNode;
            var node2 = y as TreeNode;

            // A column node sorts ahead of any other node and level with another column node, so
            // columns keep their order. Other nodes are ordered by Text with a culture-sensitive
            // comparison.
            if (IsColumnNode(node1)) return IsColumnNode(node2) ? 0 : -1;
            if (IsColumnNode(node2)) return 1;

            return string.Compare(node1.Text, node2.Text);
        }
        private bool IsColumnNode(TreeNode node)
        {
            return node != null && node.Tag is ColumnNodeTag;
        }
    }
}
