using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Represents result of validation before moving temporary database to appropriate database.
    /// </summary>
    public interface IFogDatabasePreImportValidationResult
    {
        /// <summary>
        /// Shows if the validation is successful.
        /// </summary>
        bool IsSuccessful { get; }


        /// <summary>
        /// Add failure message.
        /// </summary>
        void AddMessage( string message );


        /// <summary>
        /// Gets collected messages.
        /// </summary>
        IEnumerable<string> GetAllMessages();


        /// <summary>
        /// Adds the errors and result codes from another validation result.
        /// </summary>
        void Append( IFogDatabasePreImportValidationResult otherResult );

    }
}
