#pragma warning disable 1591

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Plain record pairing a pipe structure ID with its type; both properties are settable and may
    /// be null or default.
    /// </summary>
    public class PipeStructure
    {
        /// <summary>
        /// ID of the pipe structure. 
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Type of the pipe structure.
        /// </summary>
        public HePipeStructureType Type { get; set; }
    }
}
