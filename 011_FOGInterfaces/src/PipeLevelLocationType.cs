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
        Center = 2
    }
}
