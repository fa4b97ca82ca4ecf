namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7CrossSectionValues : ICrossSectionValues
    {
        /// <summary>
        /// Each method returns null when the table has no values.
        /// </summary>
        double? FindMaxX();

        double? FindMaxY();

        double? FindMinX();

        double? FindMinY();
    }
}
