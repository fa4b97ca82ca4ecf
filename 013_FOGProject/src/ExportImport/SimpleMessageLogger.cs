/*
 * Appends each added message to its own FogSimpleMessages collection, which is created empty in
 * the constructor and exposed as Messages.
 */
using FOG.Interfaces;

namespace FOG.Project.ExportImport
{
    public class SimpleMessageLogger : ISimpleMessageLogger
    {
        public SimpleMessageLogger()
        {
            Messages = new FogSimpleMessages();
        }

        public IFogSimpleMessages Messages { get; private set; }

        public void Add(string message)
        {
            Messages.Add(message);
        }
    }
}
