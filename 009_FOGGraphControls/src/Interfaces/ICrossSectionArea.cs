using FOG.Interfaces;

namespace FOG.GraphControls.Interfaces {
    internal interface ICrossSectionArea : IGraphArea, IResizableArea {
        /// <summary>
        /// THe data set with the tabular cross section data to show.
        /// </summary>
         
        IFOGSetOfTabData2D TabularDataSet { get; set; }
    }
}
