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

            // Only node1 is tested, so a column node sorts first. Other nodes are ordered by Text
            // with a culture-sensitive comparison.
            if (IsColumnNode(node1)) return -1;

            var order = string.Compare(node1.Text, node2.Text);

            return order;
        }
        private bool IsColumnNode(TreeNode node1)
        {
            return node1 != null && node1.Tag is ColumnNodeTag;
        }
    }
}
