/*
 * Cross-section table values that enumerate their points and report the smallest and largest X and
 * Y, each as a nullable double.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7CrossSectionValues : ICrossSectionValues, ITableValues<IFogCrossSectionTablePoint>
    {
        new System.Collections.Generic.IEnumerator<IFogCrossSectionTablePoint> GetEnumerator();

        double? FindMaxX();

        double? FindMaxY();

        double? FindMinX();

        double? FindMinY();
    }
}
