/*
 * Holds one attribute difference for a table row: the attribute's current value beside its
 * external value.
 */
namespace FOG.Project.HystemExtran7.ModelComparison
{
    internal class AttributeChange
    {
        public string TableName { get; set; }
        public string RowId { get; set; }
        public string AttributeName { get; set; }
        public string CurrentValue { get; set; }
        public string ExternalValue { get; set; }
    }
}
