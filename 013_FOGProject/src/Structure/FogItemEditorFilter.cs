/*
 * Holds an element name, an id and a filtering field value.
 */
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    public class FogItemEditorFilter : IFogItemEditorFilter
    {
        public string ElementName { get; set; }
        public string Id { get; set; }
        public object FilteringFieldValue { get; set; }
    }
}
