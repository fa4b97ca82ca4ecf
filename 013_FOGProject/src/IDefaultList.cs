/*
 * Exposes a non-generic list through a single read-only property.
 */
using System.Collections;

namespace FOG.Project
{
    public interface IDefaultList
    {
        IList List { get; }
    }
}
