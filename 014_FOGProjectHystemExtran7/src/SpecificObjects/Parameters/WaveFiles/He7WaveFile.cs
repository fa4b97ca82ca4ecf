/*
 * Wraps a buffered row holding an ExtranId and a FilePath. Each is read from and written to the
 * row column of the same name.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.WaveFiles
{
    internal sealed class He7WaveFile : He7ParameterBuffer
    {
        #region Constructors

        /// <inheritdoc />
        public He7WaveFile(IFogRow row) : base(row)
        { }

        #endregion Constructors

        #region Parameter Properties

        public string ExtranId
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("ExtranId", value, () => ExtranId);
        }

        public string FilePath
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("FilePath", value, () => FilePath);
        }

        #endregion Parameter Properties
    }
}
