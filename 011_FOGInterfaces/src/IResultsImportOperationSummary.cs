/*
 * Records the outcome of a results import through four Register calls: success, success without a
 * new entry with a message, silent failure, and failure with a message. The success, failure and
 * no-message flags, MessageToPublish and the result name are exposed beside them.
 */
namespace FOG.Interfaces
{
    public interface IResultsImportOperationSummary
    {
        // communicate what has happen
        bool IsNewItemCreated { get; set; }
        bool IsSuccessful { get; }
        bool IsFailure { get; }
        bool IsNoMessageRequired { get; }
        string MessageToPublish { get; }

        void RegisterSuccess();
        void RegisterSuccessWithoutNewEntry(string message);
        void RegisterSilentFailure();
        void RegisterFailure(string message);

        IFogResultName ResultName { get; set; }
    }
}
