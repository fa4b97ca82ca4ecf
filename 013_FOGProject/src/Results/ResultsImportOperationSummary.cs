/*
 * Records the outcome of a result import: a status, whether a new result entry was made, and
 * accumulated messages. It starts as a success with a new item. The Register methods move it to
 * failure or success and append messages, and MessageToPublish gives the joined messages or, when
 * there are none, a default text for the status.
 */
using System;
using System.Xml.Serialization;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    public class ResultsImportOperationSummary : IResultsImportOperationSummary
    {
        public ResultsImportOperationSummary()
        {
            this.Message = String.Empty;
            this.Status = ImportStatuses.Successful;
            this.IsNewItemCreated = true;
            this.IsNoMessageRequired = false;
        }

        public void RegisterSilentFailure()
        {
            this.Status = ImportStatuses.Failure;
            this.IsNewItemCreated = false;
            // The only place that sets IsNoMessageRequired, and no other method clears it
            // afterwards.
            this.IsNoMessageRequired = true;
        }

        public void RegisterFailure(string message)
        {
            this.Status = ImportStatuses.Failure;
            this.IsNewItemCreated = false;
            RegisterMessage(message);
        }

        public void RegisterFailure(Exception ex)
        {
            this.Status = ImportStatuses.Failure;
            this.IsNewItemCreated = false;
            RegisterMessage(Resources.IMPORT_IS_NOT_COMPLETED + Environment.NewLine + ex.Message);
        }

        public void RegisterSuccess()
        {
            // Earlier messages are kept, so a success after a failure still publishes the
            // failure's text.
            this.Status = ImportStatuses.Successful;
            this.IsNewItemCreated = true;
        }

        public void RegisterSuccessWithoutNewEntry(string message)
        {
            this.Status = ImportStatuses.Successful;
            this.IsNewItemCreated = false;
            RegisterMessage(message);
        }

        private ImportStatuses Status { get; set; }

        private void RegisterMessage(string message)
        {
            // Each message ends with a newline, so registering "A" then "B" gives "A", newline,
            // "B", newline.
            this.Message = this.Message + message + Environment.NewLine;
        }

        private string Message { get; set; }

        public string MessageToPublish
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Message))
                {
                    return this.Message;
                }

                if (this.IsSuccessful)
                {
                    return Resources.IMPORT_IS_COMPLETED;
                }

                return Resources.IMPORT_IS_NOT_COMPLETED;
            }
        }

        public bool IsSuccessful
        {
            get { return this.Status == ImportStatuses.Successful; }
        }

        public bool IsFailure
        {
            get { return this.Status == ImportStatuses.Failure; }
        }

        public bool IsNewItemCreated { get; set; }

        /// <summary>
        /// Left out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public bool IsNoMessageRequired { get; private set; }

        public IFogResultName ResultName { get; set; }

        private enum ImportStatuses
        {
            Successful,
            Failure
        }
    }
}
