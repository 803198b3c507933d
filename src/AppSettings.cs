namespace StorURLMini
{
    /// <summary>
    /// What settings.xml beside the executable holds: the window's bounds and the path of the full
    /// edition's StorURL.exe.
    /// </summary>
    public class AppSettings
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string StorURLPath { get; set; }
    }
}
