namespace StorURLMini
{
    /// <summary>
    /// A row of the categories table; it shows the tree's default image, the folder.
    /// </summary>
    public class CategoryTreeNode : StorURLTreeNode
    {
    }
}
