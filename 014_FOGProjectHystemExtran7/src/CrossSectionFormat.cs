namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Format type of cross section enumeration.
    /// </summary>
    public enum CrossSectionFormat : short
    {
        /// <summary>
        /// X-Y format (coordinates format).
        /// </summary>
        XY = 1,

        /// <summary>
        /// H-W format (height-width format).
        /// </summary>
        HW = 2
    }
}
