/*
 * Plain message record: a type used for severity ordering, and text.
 */
using FOG.Interfaces;

namespace FOG.Project.Validation
{
    public class FogMessage : IFogMessage
    {
        public FogMessageType MessageType { get; set; }

        public string Text { get; set; }
    }
}
