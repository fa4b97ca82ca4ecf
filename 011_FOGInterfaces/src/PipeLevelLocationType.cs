namespace FOG.Interfaces
{
    /// <summary>
    /// Указывает на то, каким образом должен покачиваться уровень живого сечения, 
    /// которым указано расстояние до уровня.
    /// </summary>
    public enum PipeLevelLocationType : short
    {
        /// <summary>
        /// Расстояние отчитывается от верха.
        /// </summary>
        Top = 0,
        /// <summary>
        /// Расстояние отсчитывается от низа.
        /// </summary>
        Bottom = 1,
        /// <summary>
        /// Расстояние отсчитывается от центра.
        /// </summary>
        Center = 2,

        // Other names the callers use for the same values.
        LocationAtTop = Top,
        CrownElevation = Top,
        BottomLevel = Bottom,
        LocationAtBottom = Bottom,
        InvertElevation = Bottom,
        Middle = Center,
        LocationAtCenter = Center,
        ConstraintReference = Center,
        Outer = Top,
        Inner = Bottom,

        // Levels taken from a measurement.
        Measured = 3
    }
}
