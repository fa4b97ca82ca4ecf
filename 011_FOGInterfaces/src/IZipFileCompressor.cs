namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс обеспечивает сжатие папок в Zip-архив.
    /// </summary>
    public interface IZipFileCompressor
    {
        /// <summary>
        /// Статус бар.
        /// </summary>
       IFogProgressBar ProgressBar { set; get; }

        /// <summary>
        /// Сжать данные.
        /// </summary>
        /// <param name="sourceFolder">Путь сжимаемой папки.</param>
        /// <param name="targetFolder">Путь назначения.</param>
        void CompressTo(string sourceFolder, string targetFolder);
    }
}
