namespace FOG.Interfaces
{
    public interface ILevelAssignerWithGui
    {
        /// <summary>
        /// Each method applies its adjustment; caption is the title shown in the dialog.
        /// </summary>
        void AdjustManholeTopLevelToGroundLevel(string caption);
        void AdjustManholeBottomLevelToGroundLevel(string caption);
        void AdjustManholeTopLevelToBottomLevel(string caption);
        void AdjustManholeBottomLevelToTopLevel(string caption);

        /// <summary>
        /// Sets manhole levels from the connected pipe levels.
        /// </summary>
        void AdjustManholeLevelsToPipeLevels(string caption);

        /// <summary>
        /// Assigns the pipe Bottom and Top Level from neighbouring manholes if not set or just the Top Level from the manhole to which this pipe flows.
        /// If set but lower, the pipe Bottom Level will be lowerd to manhole lower level or the Top Level will be up to Bottom level if higher.
        /// </summary>
        void AdjustPipeLevelsToManholeLevels(string caption);
    }
}
