/*
 * Result of processing a map selection; a new instance carries no message, so nothing is shown.
 */
using FOG.Interfaces;

namespace FOG.Project.Objects.FromMap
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
