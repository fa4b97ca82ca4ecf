/*
 * A field value source that also exposes a list of mirror links to external properties.
 */
using System.Collections.Generic;

namespace FOG.Project
{
    public interface ISharedPropertyValueSource : ILocalFieldValueSource
    {
        IList<IExternalPropertyLink> MirrorLinks { get; }
    }
}
