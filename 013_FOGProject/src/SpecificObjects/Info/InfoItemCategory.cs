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
        Action = 4,
        // The note kinds of the HE model database.
        Notice = 5,
        Warning = 6,
        Error = 7,
        Comment = 8
    }
}
