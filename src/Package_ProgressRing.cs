namespace Package
{
    /// <summary>
    /// Set around every slow handler. While it is active, menu requests are ignored.
    /// </summary>
    public static class ProgressRing
    {
        public static bool IsActive { get; set; }
    }
}
