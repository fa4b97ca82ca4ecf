/*
 * Carries the outcome of validating one property value of an object: message, caption, pass flag,
 * result type and the property, value and object involved. Both public constructors first run the
 * private one, so Caption and PropertyName start as empty strings and the type as None before the
 * arguments overwrite them.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    // hides default constructor
    public sealed class FOGValidationResult : IFogValidationResult
    {
        private FOGValidationResult()
        {
            Message = string.Empty;
            Caption = string.Empty;
            PropertyName = string.Empty;
            ValidationResultType = FogValidationResultTypes.None;
        }

        public FOGValidationResult(string message, bool validated, FogValidationResultTypes validationResult, string propertyName, object value, string caption) : this()
        {
            Message = message;
            Validated = validated;
            ValidationResultType = validationResult;
            Caption = caption;
            PropertyName = propertyName;
            Value = value;
            FogObject = null;
        }

        /// <summary>
        /// Builds the caption from the object; with a null object Caption keeps the empty default
        /// and FogObject stays null.
        /// </summary>
        public FOGValidationResult(string message, bool validated, FogValidationResultTypes validationResult, string propertyName, object value, IFogObject fogObject) : this()
        {
            Message = message;
            Validated = validated;
            ValidationResultType = validationResult;
            PropertyName = propertyName;
            Value = value;
            if (fogObject != null)
            {
                Caption = CreateCaptionFrom(fogObject);
            }
            FogObject = fogObject;
        }

        #region properties
        public string Message { get; set; }

        public string Caption { get; set; }

        public bool Validated { get; set; }

        public FogValidationResultTypes ValidationResultType { get; set; }

        public IFogObject FogObject { get; set; }

        public string PropertyName { get; set; }

        public object Value { get; set; }
        #endregion

        /// <summary>
        /// A null result counts as valid, so a validator may return null to mean nothing was found.
        /// </summary>
        public static bool IsValidResult(IFogValidationResult validationResult)
        {
            if (validationResult == null || validationResult.Validated)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Formats as the group's tab title, a colon and the object ID: a group titled Nodes and ID
        /// 12 give "Nodes: 12".
        /// </summary>
        public static string CreateCaptionFrom(IFogObject fogObject)
        {
            if (fogObject != null)
            {
                return $"{fogObject.Group.TabTitle}: {fogObject.ID}";
            }
            return string.Empty;
        }
    }
}
