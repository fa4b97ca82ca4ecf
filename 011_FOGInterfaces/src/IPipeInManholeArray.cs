/*
 * A collection of pipe-in-manhole entries belonging to one parent manhole, indexed by position and
 * searchable by pipe id. Entries are added as objects or built from a pipe id and angle, and
 * CopyFrom fills the collection from another array.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// This array encapsulates pipes in manholes
    /// </summary>
    public interface IPipeInManholeArray : IEnumerable<IPipeInManholeObject>
    {
        IManholeObject ParentManhole { get; }

        int Count { get; }
        IPipeInManholeObject this[int index] { get; }

        void Add(IPipeInManholeObject pipeInManhole);
        void Add(string pipeId, double angle);

        void CopyFrom(IPipeInManholeArray otherArray);

        void Clear();

        bool ContainsPipeId(string pipeId);
    }
}
