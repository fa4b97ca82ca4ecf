/*
 * Result of processing a map selection; ShowMessage is true only when Message is neither null nor
 * empty.
 */
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    public class FogObjectMapSelectionProcessorResult : IFogObjectMapSelectionProcessorResult
    {
        public string Message { get; set; }

        public bool ShowMessage
        {
            get { return !string.IsNullOrEmpty(Message); }
        }
    }
}
