/*
 * Combines a local field name, taken from LocalFieldValueSource, with the group and property name
 * of an external source. This lets the same object answer both as a local and as an external value
 * source.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class InternalCopyPropertyValueSource :
        LocalFieldValueSource, IExternalPropertyValueSource
    {
        public InternalCopyPropertyValueSource(string localFieldName, string groupName, string propertyName)
            : base(localFieldName)
        {
            GroupName = groupName;
            PropertyName = propertyName;
        }
        public string PropertyName { get; private set; }
        public string GroupName { get; private set; }
    }
}
