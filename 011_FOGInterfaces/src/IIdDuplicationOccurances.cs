namespace FOG.Interfaces
{
    public interface IIdDuplicationOccurances
    {
        /// <summary>
        /// Duplicated id; TotalOccurances counts every object that has it.
        /// </summary>
        IFogUniqueRowId Id { get;}

        /// <summary>
        /// Total objects sharing this id.
        /// </summary>
        int TotalOccurances { get; set;}
    }
}
