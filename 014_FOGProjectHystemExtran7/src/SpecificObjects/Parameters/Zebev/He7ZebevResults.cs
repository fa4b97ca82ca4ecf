/*
 * Wraps a buffered row holding Zebev result output settings: two file-name strings and a nullable
 * screen-output flag, each stored in a column of the same name. It can be built from a FOG row, or
 * from an ArcGIS IRowBuffer together with its owning element; both constructors forward to the
 * base class.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev
{
    /// <summary>
    /// Represents Zebev result output settings
    /// </summary>
    internal sealed class He7ZebevResults : He7ParameterBuffer, IHe7ZebevResults
    {
        #region Constructors

        public He7ZebevResults(IFogRow row) : base(row)
        {
        }

        public He7ZebevResults(IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {
        }

        #endregion Constructors

        #region Parameter Properties

        public string ResultsFile
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("ResultsFile", value, () => ResultsFile);
        }

        public string SeriesSimOutputFile
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("SeriesSimOutputFile", value, () => SeriesSimOutputFile);
        }

        /// <summary>
        /// The flag is nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? ScreenOutput
        {
            get => Row.GetNullableRowValue<bool>();
            set => SetRowValue("ScreenOutput", value, () => ScreenOutput);
        }

        #endregion Parameter Properties
    }
}
