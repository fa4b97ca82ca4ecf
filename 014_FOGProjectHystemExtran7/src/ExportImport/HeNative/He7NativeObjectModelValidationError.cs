/*
 * Holds one validation finding about a named object and property, and formats it into a message
 * through a resource template. A static helper maps a ValidationType to the FogMessageType stored
 * in Typ.
 */
using FOG.Interfaces;

using Evdania.Basestructures.Enums;


namespace FOG.Project.HystemExtran7.ExportImport.HeNative
{
    public class He7NativeObjectModelValidationError : IHe7NativeObjectModelValidationError
    {
        #region Implementation of IHe7NativeObjectModelValidationError
        public string ObjectName { get; set; }
        public string ObjectType { get; set; }
        public string Property { get; set; }
        public string Message { get; set; }
        public string Category { get; set; }
        public FogMessageType Typ { get; set; }

        public override string ToString()
        {
            return string.Format(Properties.Resources.EXPORT_VALIDATION_ERROR_MESSAGE_TEMPLATE,
                ObjectType,
                ObjectName,
                Property ?? string.Empty,
                Message);
        }
        #endregion

        public static FogMessageType GetMessageType(ValidationType type)
        {
            // Error and Fatal both become Error. Info, and any value not listed, becomes Info
            // through the return after the switch.
            switch (type)
            {
                case ValidationType.Error:
                    return FogMessageType.Error;
                case ValidationType.Fatal:
                    return FogMessageType.Error;
                case ValidationType.Info:
                    return FogMessageType.Info;
            }
            return FogMessageType.Info;
        }
    }
}
