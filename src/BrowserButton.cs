using System.Windows.Forms;

namespace StorURLMini
{
    /// <summary>
    /// A toolbar button for an installed browser; Path is its executable.
    /// </summary>
    public class BrowserButton : ToolStripButton
    {
        public string Path { get; set; }
    }
}
