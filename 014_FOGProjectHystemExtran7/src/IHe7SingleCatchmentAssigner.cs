/*
 * Declares an assigner for a single catchment feature against a set of assignable connection
 * points. It tests whether an area row can be assigned, optionally overwriting locked connections.
 * Assign performs the assignment, and NewCatchments exposes the created catchment descriptions.
 */
using FOG.Interfaces;
using System.Collections.Generic;
using FOG.Project.Catchment;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SingleCatchmentAssigner
    {
        IHe7AssignableConnectionPoints ConnectionPoints { get; set; }

        bool IsAssignmentPossible(IFeatureBuffer areaRow, bool overwriteLockedConnections);

        /// <summary>
        /// Fläche der Einzelzuweisung.
        /// </summary>
        IFeature CatchmentFeature { get; set; }
        void Assign();
        IList<FogCatchmentDescription> NewCatchments { get; }
    }
}
