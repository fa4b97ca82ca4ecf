namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Receives the document events an emitter relays from the host's document.
    /// </summary>
    public interface IFogDocumentEventsConsumer
    {
        void NewDocument();

        void OpenDocument();

        void CloseDocument();

        /// <summary>
        /// Returning true cancels the close.
        /// </summary>
        bool BeforeCloseDocument();

        void ActiveViewChanged();

        void SaveDocument();
    }
}
