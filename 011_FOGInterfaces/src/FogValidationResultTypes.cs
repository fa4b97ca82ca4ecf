namespace FOG.Interfaces
{
    /// <summary>
    /// Unlike FogObjectValidationResultTypes this is not a flags enum. The values are sequential
    /// and cannot be combined.
    /// </summary>
    public enum FogValidationResultTypes
    {
        None,

        Critical,

        YesNoQuestion,

        Warning,

        // Other names the callers use for the same values.
        RT_UNKNOWN_RESULT = None,
        Error = Critical,
        TypeError = Critical,
        Fatal = Critical,
        LogicalWarning = Warning,
        Question = YesNoQuestion,
        ReferenceFault = Critical,
        IllegalAssignment = Warning,
        Info = Warning,
        Suggestion = Warning
    }
}
