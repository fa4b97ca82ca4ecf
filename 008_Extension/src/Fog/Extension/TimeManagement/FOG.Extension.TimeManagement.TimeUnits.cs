namespace FOG.Extension.TimeManagement {
    /// <summary>
    /// Units for Time
    /// </summary>
    internal enum TimeUnits {
        // Seconds
        [System.ComponentModel.Description("Seconds")]
        tuSeconds,
        // Minutes
        [System.ComponentModel.Description("Minutes")]
        tuMinutes,
        // Hours
        [System.ComponentModel.Description("Hours")]
        tuHours,
        // Days
        [System.ComponentModel.Description("Days")]
        tuDays
    }
}
