using System.Windows.Forms;

namespace StorURLMini
{
    /// <summary>
    /// An entry of the "Launch In..." menu for an installed browser; Path is its executable.
    /// </summary>
    public class BrowserMenuItem : ToolStripMenuItem
    {
        public string Path { get; set; }
    }
}
