/*
 * Field mapping failures say which side, source or target, lacked a field, and carry that field's
 * name. The base constructor sets both flags true, and each subclass then clears exactly one of
 * them. A caller can therefore catch the base type and test the flags.
 */
using System;

namespace FOG.Common.Utilities.Mapping
{
    public abstract class FogFieldMappingException : Exception
    {
        protected FogFieldMappingException(string message) : base(message)
        {
            IsSourceNotFound = true;
            IsTargetNotFound = true;
        }

        public bool IsTargetNotFound { get; protected set; }
        public bool IsSourceNotFound { get; protected set; }
        public string MissingFieldName { get; set; }
    }

    public class FogTargetFieldMappingException : FogFieldMappingException
    {
        public FogTargetFieldMappingException(string message) : base(message)
        {
            IsSourceNotFound = false;
            IsTargetNotFound = true;
        }
    }

    public class FogSourceFieldMappingException : FogFieldMappingException
    {
        public FogSourceFieldMappingException(string message) : base(message)
        {
            IsSourceNotFound = true;
            IsTargetNotFound = false;
        }
    }
}
