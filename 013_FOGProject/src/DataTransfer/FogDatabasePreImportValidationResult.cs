using System.Collections.Generic;
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Messages log of the result of validation external db structure before import to FOG project.
    /// </summary>
    public class FogDatabasePreImportValidationResult : IFogDatabasePreImportValidationResult
    {
        #region Properties

        /// <summary>
        /// Gets value indicating whether validation of internal db structure against requirements
        /// of used integration was successful.
        /// </summary>
        [XmlIgnore]
        public bool IsSuccessful { get; private set; }

        /// <summary>
        /// Kept private so messages can only be added through AddMessage, which also clears
        /// IsSuccessful.
        /// </summary>
        private IList<string> Messages { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds message to validation report
        /// </summary>
        public void AddMessage(string message)
        {
            Messages.Add(message);
            // Any single message marks the validation as failed; there is no separate level for
            // informational messages.
            IsSuccessful = false;
        }

        /// <summary>
        /// Gets all messages returned from validation operation
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetAllMessages()
        {
            return Messages;
        }

        /// <summary>
        /// Add all messages to collection
        /// </summary>
        /// <param name="otherResult"></param>
        public void Append(IFogDatabasePreImportValidationResult otherResult)
        {
            // Appending a result that has messages also marks this result as failed, even if it
            // started successful.
            foreach (string message in otherResult.GetAllMessages())
                AddMessage(message);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new <see cref="FogDatabasePreImportValidationResult"/>.
        /// </summary>
        public FogDatabasePreImportValidationResult()
        {
            // An empty result counts as successful until the first message is added.
            IsSuccessful = true;
            Messages = new List<string>();
        }

        #endregion
    }
}
