/*
 * Records which group and property an external value comes from. Unlike the sources derived from
 * LocalFieldValueSource, it carries no local field name.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class ExternalPropertyValueSource : IExternalPropertyValueSource
    {
        public ExternalPropertyValueSource(string groupName, string propertyName)
        {
            GroupName = groupName;
            PropertyName = propertyName;
        }
        public string PropertyName { get; private set; }
        public string GroupName { get; private set; }
    }
}
