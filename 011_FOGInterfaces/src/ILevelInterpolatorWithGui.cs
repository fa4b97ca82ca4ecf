namespace FOG.Interfaces
{
    public interface ILevelInterpolatorWithGui
    {
        /// <summary>
        /// Interpolates levels between known values; caption is the dialog title.
        /// </summary>
        void InterpolateManholeBottomLevels(string caption);

        void InterpolateManholeTopLevels(string caption);

        void InterpolatePipeBottomLevels(string caption);

        void InterpolatePipeTopLevels(string caption);

        /// <summary>
        /// Bottom levels follow from a slope and distance, for example a slope of 0.01 over 50
        /// gives a drop of 0.5.
        /// </summary>
        void CalculateBottomLevelsFromSlope(string caption);

        /// <summary>
        /// Changes the status of manholes or pipes in the longitudinal profile.
        /// </summary>
        void UndoManholeLevelStatus(string caption);

        void UndoPipeLevelStatus(string caption);
    }
}
