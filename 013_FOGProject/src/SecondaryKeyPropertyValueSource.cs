/*
 * Marks a local field that stores a key into another group, and carries that group's name and the
 * property the key matches.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class SecondaryKeyPropertyValueSource :
        LocalFieldValueSource, ISecondaryKeyPropertyValueSource
    {
        public SecondaryKeyPropertyValueSource(string localFieldName, string groupName, string propertyName)
            : base(localFieldName)
        {
            GroupName = groupName;
            PropertyName = propertyName;
        }
        public string PropertyName { get; private set; }
        public string GroupName { get; private set; }
    }
}
