using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Defines basic implementation of <see cref="ImportPipeInfo"/> factory
    /// </summary>
    public class ImportPipeInfoFactory
    {
        /// <summary>
        /// Creates new <see cref="ImportPipeInfo"/> instance
        /// </summary>
        /// <param name="pipeElement">Pipe element</param>
        /// <param name="feature">Pipe feature from which information will be taken</param>
        /// <returns></returns>
        public ImportPipeInfo Create(IFogElement pipeElement, IFeatureBuffer feature)
        {
            // An empty or missing PipeID makes the feature unusable as a cache key, so null is
            // returned and the caller skips it.
            string id = pipeElement.GetRowValue<string>((IRowBuffer)feature, "PipeID");
            if (string.IsNullOrEmpty(id)) return null;
            // A stored Length is preferred; otherwise the length is measured from the geometry
            // projected into the calculation spatial reference, so it is in that reference's
            // units. This fallback casts Shape before the empty-shape check below.
            double length = pipeElement.GetNullableRowValue<double>((IRowBuffer)feature, "Length") ??
                                    GeometryUtils.CopyAndProject((IPolyline)feature.Shape, pipeElement.Structure.CalculationSpatialReference).Length;
            string fromId = pipeElement.GetRowValue<string>((IRowBuffer)feature, "FromManholeID");
            string toId = pipeElement.GetRowValue<string>((IRowBuffer)feature, "ToManholeID");
            // Start and end coordinates stay at 0 when the shape is null or empty, so (0,0) also
            // means "no geometry".
            double startX = 0, startY = 0;
            double endX = 0, endY = 0;
            if (!GeometryUtils.IsNullOrEmpty(feature.Shape))
            {
                IPolyline polyline = (IPolyline)feature.Shape;
                IPoint startPoint = polyline.FromPoint;
                // Coordinates are read in the feature's own spatial reference, not the calculation
                // one used for the length.
                if (startPoint != null) startPoint.QueryCoords(out startX, out startY);

                IPoint endPoint = polyline.ToPoint;
                if (endPoint != null) endPoint.QueryCoords(out endX, out endY);
            }
            // CreatePipeInfo is virtual so subclasses can return a derived info type that
            // AddCustomAttributes then fills in.
            ImportPipeInfo pipeInfo = CreatePipeInfo(id);
            pipeInfo.FromId = fromId;
            pipeInfo.ToId = toId;
            pipeInfo.Length = length;
            pipeInfo.StartX = startX;
            pipeInfo.StartY = startY;
            pipeInfo.EndX = endX;
            pipeInfo.EndY = endY;
            // Called last, so subclasses see all base fields already set and can override them.
            AddCustomAttributes(pipeInfo, pipeElement, feature);
            return pipeInfo;
        }

        /// <summary>
        /// Creates pipe information object instance
        /// </summary>
        /// <param name="id">pipe element ID</param>
        /// <returns>Pipe information object instance</returns>
        protected virtual ImportPipeInfo CreatePipeInfo(string id)
        {
            return new ImportPipeInfo(id);
        }

        /// <summary>
        /// Adds custom attributes
        /// </summary>
        /// <param name="pipeInfo"></param>
        /// <param name="pipeElement">pipeElement</param>
        /// <param name="row">Pipe feature from which data are taken</param>
        protected virtual void AddCustomAttributes(ImportPipeInfo pipeInfo, IFogElement pipeElement, IFeatureBuffer row)
        {
        }
    }
}
