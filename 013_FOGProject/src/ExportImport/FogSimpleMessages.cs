/*
 * Keeps an ordered list of text messages that can be appended to, counted, enumerated and merged
 * with other message collections; SimpleMessageLogger wraps one instance of it.
 */
using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.ExportImport
{
    public class FogSimpleMessages : IFogSimpleMessages
    {
        /// <summary>
        /// Appends every message of the given collection to this one, keeping their order.
        /// </summary>
        public void AddMessages(IFogSimpleMessages messages)
        {
            foreach (string msg in messages)
            {
                Add(msg);
            }
        }

        private readonly List<string> m_messages = new List<string>();
        public void Add(string message)
        {
            m_messages.Add(message);
        }

        public int Count
        {
            get { return m_messages.Count; }
        }

        /// <summary>
        /// Builds a new collection with this instance's messages first, then each argument's
        /// messages in argument order; neither this instance nor the arguments change. With no
        /// arguments the result is a plain copy.
        /// </summary>
        public IFogSimpleMessages UnionWithOtherMessages(params IFogSimpleMessages[] otherMessages)
        {
            var result = new FogSimpleMessages();
            foreach (string currentMessage in this)
            {
                result.Add(currentMessage);
            }
            foreach (IFogSimpleMessages messages in otherMessages)
            {
                foreach (string msg in messages)
                {
                    result.Add(msg);
                }
            }
            return result;
        }

        public IEnumerator<string> GetEnumerator()
        {
            return m_messages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
