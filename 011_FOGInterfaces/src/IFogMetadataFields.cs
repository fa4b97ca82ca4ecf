/*
 * Holds metadata property values addressed by name, with default initialization, change detection
 * and hooks called around serialization.
 */
namespace FOG.Interfaces
{
    public interface IFogMetadataFields
    {
        void InitializeByDefault();
        bool IsDifferentValue(string propertyName, object propertyValue);
        void SetValue(string propertyName, object propertyValue);
        object GetValue(string propertyName);
        void OnAfterDeserialize();
        void OnBeforeSerialize();
    }
}
