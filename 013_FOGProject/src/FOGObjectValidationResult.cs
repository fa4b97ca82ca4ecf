using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Collects the results of the values checked for one object. The object stays valid until a
    /// failed value result is added; the kinds of the failures are combined.
    /// </summary>
    public sealed class FOGObjectValidationResult : IFogObjectValidationResult
    {
        public FOGObjectValidationResult()
        {
            Message = string.Empty;
            ConflictValues = new List<IFogValidationResult>();
            Validated = true;
            ValidationResultType = FogObjectValidationResultTypes.None;
        }

        public string Message { get; set; }

        public IList<IFogValidationResult> ConflictValues { get; set; }

        public bool Validated { get; set; }

        public FogObjectValidationResultTypes ValidationResultType { get; set; }

        /// <summary>
        /// A failed result adds its message on a new line and its kind to the combined kind.
        /// </summary>
        public void AddValidationResult(IFogValidationResult validationResult)
        {
            if (validationResult == null)
            {
                return;
            }
            ConflictValues.Add(validationResult);
            if (validationResult.Validated)
            {
                return;
            }

            Validated = false;
            if (!string.IsNullOrEmpty(validationResult.Message))
            {
                Message = string.IsNullOrEmpty(Message)
                    ? validationResult.Message
                    : Message + "\n" + validationResult.Message;
            }
            switch (validationResult.ValidationResultType)
            {
                case FogValidationResultTypes.Warning:
                    ValidationResultType |= FogObjectValidationResultTypes.Warning;
                    break;
                case FogValidationResultTypes.YesNoQuestion:
                    ValidationResultType |= FogObjectValidationResultTypes.YesNoQuestion;
                    break;
                default:
                    ValidationResultType |= FogObjectValidationResultTypes.Error;
                    break;
            }
        }
    }
}
