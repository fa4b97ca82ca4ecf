namespace FOG.Interfaces
{
    /// <summary>
    /// Turns a map selection into values on the target object and its control.
    /// </summary>
    public interface IFogObjectMapSelectionProcessor
    {
        IFogStructure Structure { get; set;}

        IFogObject Target { get;set;}

        /// <summary>
        /// That group where the values to process from is located,
        /// the method IFogObjectGroup.CreateGeometryFromParentObject will be used to process the selection
        /// </summary>
        IFogObjectGroup TargetGroup { get;set;}

        /// <summary>
        /// Control that shows the processed result.
        /// </summary>
        IFogObjectControl TargetControl { get;set;}

        /// <summary>
        /// Returns a message and a flag for whether to show it.
        /// </summary>
        IFogObjectMapSelectionProcessorResult ProcessMapSelection(IFogObjectMapSelectionDefinition selectionDefinition);
    }
}
