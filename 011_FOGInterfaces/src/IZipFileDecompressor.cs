namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс обрабочика по распаковке архивов.
    /// </summary>
    public interface IZipFileDecompressor
    {
        /// <summary>
        /// Распаковка.
        /// </summary>
        /// <param name="archivePath">Путь к архиву.</param>
        /// <param name="targetPath">Путь, в который будет идти разархивация.</param>
        void Uncompress(string archivePath, string targetPath);
    }
}
