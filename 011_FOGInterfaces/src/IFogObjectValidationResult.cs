using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogObjectValidationResult
    {
        // combined Messages of all Value-Finding-Results
        string Message { get; set;}
        
        // A List of Finding-Results for all checked Values(Strings!!)
        IList<IFogValidationResult> ConflictValues { get; set;}
        
        /// <summary>
        /// True once validation has run for the object.
        /// </summary>
        bool Validated { get; set;}
        
        /// <summary>
        /// Result type of validation for the whole object.
        /// </summary>
        FogObjectValidationResultTypes ValidationResultType { get; set; }
    }
}
