/*
 * Holds one wave file path, which is set at construction and stays editable afterwards.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    public sealed class He7WaveFile : IHe7WaveFile
    {
        public He7WaveFile(string filePath)
        {
            FilePath = filePath;
        }

        #region IHe7WaveFile Members

        public string FilePath { get; set; }

        #endregion
    }
}
