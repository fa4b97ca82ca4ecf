using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Named parameter values passed along with a task.
    /// </summary>
    [Serializable]
    public class SimpleParametersDictionary : Dictionary<string, object>, ISimpleParametersDictionary
    {
        public SimpleParametersDictionary()
        {
        }

        protected SimpleParametersDictionary(System.Runtime.Serialization.SerializationInfo info,
                                             System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Replaces the content with that of the given dictionary (values are shared, not
        /// copied).
        /// </summary>
        public void Assign(IFogClone originalObject)
        {
            var original = originalObject as IDictionary<string, object>;
            if (original == null)
            {
                throw new ArgumentException("Only a parameters dictionary can be assigned.", nameof(originalObject));
            }
            Clear();
            foreach (var pair in original)
            {
                Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// A new dictionary with the same names and values; values that can clone themselves are
        /// cloned.
        /// </summary>
        public IFogClone Clone()
        {
            var clone = new SimpleParametersDictionary();
            foreach (var pair in this)
            {
                var cloneable = pair.Value as IFogClone;
                clone.Add(pair.Key, cloneable != null ? cloneable.Clone() : pair.Value);
            }
            return clone;
        }
    }
}
