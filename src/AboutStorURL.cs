using System.Windows.Forms;

namespace StorURLMini
{
    /// <summary>
    /// The About window: the program's name and version.
    /// </summary>
    public partial class AboutStorURL : Form
    {
        public AboutStorURL()
        {
            InitializeComponent();
            lVersion.Text = "Version " + typeof(AboutStorURL).Assembly.GetName().Version;
        }
    }
}
