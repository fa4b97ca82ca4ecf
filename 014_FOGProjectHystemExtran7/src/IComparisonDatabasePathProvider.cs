namespace FOG.Project.HystemExtran7
{
    // Provides path to the second database ("right side".)
    public interface IComparisonDatabasePathProvider
    {
        /// <summary>
        /// Path of the database used as the comparison side.
        /// </summary>
        string ComparisonGdbPath { get; }
    }
}
