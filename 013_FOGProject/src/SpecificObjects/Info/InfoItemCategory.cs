namespace FOG.Project.SpecificObjects.Info
{
    /// <summary>
    /// Stored as short, starting at 1.
    /// </summary>
    public enum InfoItemCategory : short
    {
        Info = 1,
        Question = 2,
        Research = 3,
        Action = 4
    }
}
