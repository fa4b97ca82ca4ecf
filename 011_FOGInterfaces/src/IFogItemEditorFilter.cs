/*
 * Identifies which item an editor should open: element name, ID and a filtering field value.
 */
namespace FOG.Interfaces
{
    public interface IFogItemEditorFilter
    {
        string ElementName { get; set; }
        string Id { get; set; }
        object FilteringFieldValue { get; set; }
    }
}
