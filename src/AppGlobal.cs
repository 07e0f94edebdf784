namespace BugSnapper
{
    /// <summary>
    /// Settings shared by the forms, kept in memory only.
    /// </summary>
    public static class AppGlobal
    {
        /// <summary>
        /// While on, MainForm.ShowKeyLessWindow shows the keyless window during snapping. It is
        /// off at start; the snapper panel's KeyLess check box sets it.
        /// </summary>
        public static bool KeyLess { get; set; }
    }
}
