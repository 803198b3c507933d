using System.Windows.Forms;

namespace StorURLMini
{
    /// <summary>
    /// A tree node that stands for a database row; ID is that row's id.
    /// </summary>
    public class StorURLTreeNode : TreeNode
    {
        public long ID { get; set; }
    }
}
