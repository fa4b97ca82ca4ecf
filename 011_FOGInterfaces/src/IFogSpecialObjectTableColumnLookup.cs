namespace FOG.Interfaces
{
    /// <summary>
    /// Says which field of which element gives the values a table column may take.
    /// </summary>
    public interface IFogSpecialObjectTableColumnLookup
    {
        string ElementName { get; set; }

        string FieldName { get; set; }
    }
}
