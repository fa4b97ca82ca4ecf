using FOG.Interfaces;
using FOG.Project.Catchment;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Only the preselection flag is exposed here.
    /// </summary>
    internal interface IHe7ThiessenSingleCatchmentAssigner
    {
        /// <summary>
        /// Die Kopfteilfläche war bereits vor der Zuweisung vorselektiert.
        /// </summary>
        bool IsOrigiallySelected { get; set; }
    }
}
