/*
 * Row id holding a single string and compared by its value.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    [DebuggerDisplay("{Id}")]
    public class StringUniqueRowId : IStringUniqueRowId
    {
        public string Id { get; set; }

        public bool IsEqual(IFogUniqueRowId other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Comparing with another id type throws instead of returning false. Equals checks the
            // type first, so it returns false for such ids.
            if (other is StringUniqueRowId == false)
            {
                throw new ArgumentOutOfRangeException("other", "Incompatible id");
            }

            return Id == ((StringUniqueRowId)other).Id;
        }

        public override int GetHashCode()
        {
            // A null Id and an empty Id hash alike and both print as empty, yet only equal Id
            // values compare equal.
            return (Id ?? string.Empty).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is StringUniqueRowId && IsEqual((IFogUniqueRowId)obj);
        }

        public override string ToString()
        {
            return Id ?? string.Empty;
        }
    }
}
