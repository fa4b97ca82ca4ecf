/*
 * Loads the metadata table layout from XML configuration. It lists all field keys and the keys to
 * copy, and returns field descriptions by index or name.
 */
namespace FOG.Interfaces
{
    public interface IFogMetadataTableStructure
    {
        void LoadXmlConfiguration();
        string[] GetAllFieldKeys();
        string[] GetFieldKeysToCopy();
        IMetadataFieldDescription GetFieldDescription(int index);
        IMetadataFieldDescription GetFieldDescription(string fogName);
        int FieldsCount { get; }
    }
}
