using FOG.Interfaces;

namespace FOG.Project.SpecificObjects
{
    /// <summary>
    /// Structure for visualization rules storage
    /// </summary>
    public sealed class FogCustomTableColumnLookup : IFogSpecialObjectTableColumnLookup
    {
        /// <summary>
        /// Parameterless constructor, so serializers can create empty instances.
        /// </summary>
        public FogCustomTableColumnLookup()
        { }

        /// <summary>
        /// Sets both names at once; neither is checked for null.
        /// </summary>
        public FogCustomTableColumnLookup(string elementName, string fieldName)
        {
            ElementName = elementName;
            FieldName = fieldName;
        }

        /// <summary>
        /// Name of element that will be taken as table's source
        /// </summary>
        public string ElementName { get; set; }
        /// <summary>
        /// Name of field that will be taken as table's source
        /// </summary>
        public string FieldName { get; set; }
    }
}
