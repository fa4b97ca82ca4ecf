/*
 * Holds a structure and a target object and flashes an item in the map by group and field.
 */
namespace FOG.Interfaces
{
    // via IAMDatabaseMapSearchSite
    public interface IFogObjectMapSearchProcessor
    {
        IFogStructure Structure { get; set; }

        IFogObject Target { get; set; }

        void FlashItemInMap(string groupName, string fieldName);
    }
}
