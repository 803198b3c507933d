namespace StorURLMini
{
    /// <summary>
    /// What the expand/collapse worker writes: a category's id and its new state.
    /// </summary>
    public class ExpandArgs
    {
        public long ID { get; set; }
        public bool Expanded { get; set; }
    }
}
