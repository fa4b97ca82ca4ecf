/*
 * Holds a group name and a property name that together point at a property of another group; both
 * are fixed at construction. SecondaryKeyProperty and MultimirrorPropertyValueSource take such
 * links.
 */
using FOG.Interfaces;
namespace FOG.Project
{
    public class ExternalPropertyLink : IExternalPropertyLink
    {
        public ExternalPropertyLink(string groupName, string propertyName)
        {
            PropertyName = propertyName;
            GroupName = groupName;
        }
        public string PropertyName
        {
            get;
            private set;
        }
        public string GroupName
        {
            get;
            private set;
        }
    }
}
