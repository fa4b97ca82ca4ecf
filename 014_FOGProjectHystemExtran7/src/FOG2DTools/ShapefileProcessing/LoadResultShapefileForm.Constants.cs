/*
 * Holds the default raster cell size, which both the form's constructor and its raster-settings
 * reset apply.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    partial class LoadResultShapefileForm
    {
        private const double DEFAULT_CELL_SIZE = 5.0;
    }
}
