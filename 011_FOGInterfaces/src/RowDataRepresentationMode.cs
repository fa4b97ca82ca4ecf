namespace FOG.Interfaces
{
    /// <summary>
    /// Describes how a row's data is laid out.
    /// </summary>
    public enum RowDataRepresentationMode : short
    {
        Horizontal = 0,
        Vertical = 1,
        TwoSideVertical = 2,

        // Other names the callers use for the same values.
        None = Horizontal,
        Default = Horizontal,
        HorizontalSingle = Horizontal
    }
}
