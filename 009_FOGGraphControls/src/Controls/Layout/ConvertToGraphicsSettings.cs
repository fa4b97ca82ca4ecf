namespace FOG.GraphControls.Controls.Layout
{
    using FOG.Interfaces;

    /// <summary>
    /// Settings of <see cref="IConvertToGraphicsSettings"/>.
    /// </summary>
    public class ConvertToGraphicsSettings : IConvertToGraphicsSettings
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets false, if current link should be inserted as new element.
        /// Otherwise true.
        /// </summary>
        public bool ReplaceCurrentElement { get; set; }

        /// <summary>
        /// Gets or sets true, if the conversion result should be present as object group. Otherwise false.
        /// </summary>
        public bool GroupGraphicsElements { get; set; }

        #endregion
    }
}
