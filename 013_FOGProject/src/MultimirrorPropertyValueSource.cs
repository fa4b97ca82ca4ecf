/*
 * Keeps a value in a local field and lists the external properties it is mirrored to. The links
 * are copied into a new list, so later changes to the passed array do not affect MirrorLinks.
 */
using System.Collections.Generic;
using FOG.Project;
using FOG.Interfaces;

namespace FOG.Project
{
    public class MultimirrorPropertyValueSource : LocalFieldValueSource, ISharedPropertyValueSource
    {
        public MultimirrorPropertyValueSource(string localFieldName, params IExternalPropertyLink[] externalLinks)
            : base(localFieldName)
        {
            MirrorLinks = new List<IExternalPropertyLink>(externalLinks);
        }

        public IList<IExternalPropertyLink> MirrorLinks { get; private set; }
    }
}
