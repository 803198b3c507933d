namespace StorURLMini
{
    /// <summary>
    /// A row of the urls table, shown with the bookmark image.
    /// </summary>
    public class URLTreeNode : StorURLTreeNode
    {
        public string URL { get; set; }

        /// <summary>
        /// The bookmark's own browser (default_browser); empty when it has none.
        /// </summary>
        public string BrowserPath { get; set; }

        public URLTreeNode()
        {
            this.ImageKey = "bookmark";
            this.SelectedImageKey = "bookmark";
        }

        public URLTreeNode(string name, string url) : this()
        {
            this.Text = name;
            this.URL = url;
        }
    }
}
