/*
 * Composite row id built from an ordered array of key values, compared component by component.
 */
using System;
using System.Diagnostics;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    /// <summary>
    /// Unique table row identifier
    /// </summary>
    [DebuggerDisplay("{ToString()}")]
    public class UniversalUniqueRowId : IFogUniqueRowId
    {
        /// <summary>
        /// Leaves Components null, so it must be set before comparing, hashing or printing, since
        /// all three read it.
        /// </summary>
        public UniversalUniqueRowId()
        {
        }

        public UniversalUniqueRowId(object[] idComponents)
        {
            if (idComponents == null)
            {
                throw new ArgumentNullException("idComponents");
            }

            Components = idComponents;
        }

        public object[] Components { get; set; }

        public bool IsEqual(IFogUniqueRowId other)
        {
            var uuri = other as UniversalUniqueRowId;
            if (uuri == null)
            {
                throw new ArgumentOutOfRangeException("other", "Incompatible id - not UniversalUniqueRowId");
            }

            if (uuri.Components == null)
            {
                throw new Exception("Missing key data");
            }

            // Ids with different component counts are treated as incompatible and throw, rather
            // than comparing as unequal.
            if (uuri.Components.Length != Components.Length)
            {
                throw new ArgumentOutOfRangeException("other", "Incompatible id - different amount of id values");
            }

            for (int i = 0; i < Components.Length; i++)
            {
                // Example: {1, null} equals {1, null}, but {1, null} and {1, 2} differ at index 1.
                if (uuri.Components[i] == null)
                {
                    if (Components[i] != null)
                    {
                        return false;
                    }
                }
                else if (uuri.Components[i].Equals(Components[i]) == false)
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // XOR of the component hashes, with null counting as 0. Order does not matter, so {1,
            // 2} and {2, 1} hash alike while comparing unequal.
            return
                 Components.Select(c => c != null ? c.GetHashCode() : 0)
                           .Aggregate(0, (h1, h2) => h1 ^ h2);
        }

        public override bool Equals(object obj)
        {
            // Components compare through their own Equals, so a boxed int 1 does not equal a boxed
            // long 1.
            return obj is UniversalUniqueRowId &&
                IsEqual((IFogUniqueRowId)obj);
        }

        public override string ToString()
        {
            // Example: {5, null, "A"} prints as 5||||||A, because a null component leaves an empty
            // slot between separators.
            return string.Join("|||", Components.Select(c => c != null ? c.ToString() : string.Empty));
        }
    }
}
