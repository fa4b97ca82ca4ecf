/*
 * Collects validation messages in arrival order and also indexes them by message type, tracking
 * the most severe type seen. Each Add updates both stores and WorstMessageType together, so
 * messages must go through Add to stay consistent.
 */
using FOG.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace FOG.Project.Validation
{
    public class FogMessages : IFogMessages
    {
        private List<IFogMessage> m_messagesList = new List<IFogMessage>();
        private Dictionary<FogMessageType, IList<IFogMessage>> m_messagesByType = new Dictionary<FogMessageType, IList<IFogMessage>>();

        public FogMessages()
        {
            // Starts at Info, so an empty collection reports Info as its worst type.
            WorstMessageType = FogMessageType.Info;
        }

        public void Add(IFogMessage message)
        {
            m_messagesList.Add(message);
            IList<IFogMessage> list;
            if (!m_messagesByType.TryGetValue(message.MessageType, out list))
            {
                m_messagesByType[message.MessageType] = list = new List<IFogMessage>();
            }
            list.Add(message);
            // Compares underlying enum values, so a type with a larger value counts as worse.
            if (message.MessageType > WorstMessageType)
            {
                WorstMessageType = message.MessageType;
            }
        }

        /// <summary>
        /// A null sequence is ignored; a null message inside it would fail when Add reads its type.
        /// </summary>
        public void Add(IEnumerable<IFogMessage> messages)
        {
            if (messages == null)
            {
                return;
            }
            foreach (IFogMessage msg in messages)
            {
                Add(msg);
            }
        }

        public FogMessageType WorstMessageType { get; set; }

        /// <summary>
        /// Returns null, not an empty sequence, when no message of that type was added.
        /// </summary>
        public IEnumerable<IFogMessage> GetMessagesOfType(FogMessageType messageType)
        {
            IList<IFogMessage> msgsOfType = null;
            m_messagesByType.TryGetValue(messageType, out msgsOfType);
            return msgsOfType;
        }

        #region IEnumerable implementation

        public int Count => m_messagesList.Count;

        public IEnumerator<IFogMessage> GetEnumerator()
        {
            return m_messagesList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion IEnumerable implementation
    }
}
