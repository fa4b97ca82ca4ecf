/*
 * Names the local field where a property's value is kept; the name is fixed at construction.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class LocalFieldValueSource : ILocalFieldValueSource
    {
        public LocalFieldValueSource(string fieldName)
        {
            FieldName = fieldName;
        }
        public string FieldName { get; private set; }
    }
}
