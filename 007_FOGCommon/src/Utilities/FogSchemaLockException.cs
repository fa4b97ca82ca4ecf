/*
 * Wraps a schema lock failure in a resource message formatted with the class name.
 */
using FOG.Common.Properties;

namespace FOG.Common.Utilities
{
    public class FogSchemaLockException : System.Exception
    {
        public FogSchemaLockException(System.Exception innerException, string classname)
            : base(string.Format(Resources.CAN_T_LOCK_CLASS_SCHEMA, classname), innerException)
        { }
    }
}
