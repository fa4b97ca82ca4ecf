/*
 * Declares an enumerable message list that adds messages singly or in bulk, filters them by type
 * and counts them. It keeps a settable worst message type.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogMessages : IEnumerable<IFogMessage>
    {
        void Add(IFogMessage message);
        void Add(IEnumerable<IFogMessage> messages);
        FogMessageType WorstMessageType { get; set; }
        IEnumerable<IFogMessage> GetMessagesOfType(FogMessageType messageType);
        int Count { get; }
    }
}
