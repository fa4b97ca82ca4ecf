/*
 * Mutable options extending IAutomaticAssigningOptions; every member is a read-write property, so
 * one instance can be filled in step by step and handed to an assigner.
 */
namespace FOG.Project.HystemExtran7
{
    using ESRI.ArcGIS.Carto;

    using FOG.Interfaces;
    using FOG.Project.Catchment;
    using FOG.Project.HystemExtran7.Catchment.Assign;

    using System.Collections.Generic;

    internal interface IHe7AutomaticAssigningOptions : IAutomaticAssigningOptions
    {
        /// <summary>
        /// Typed ThiessenBoundaryRespecting, whose values come from the assignment namespace
        /// imported above.
        /// </summary>
        ThiessenBoundaryRespecting OriginalBoundaryRespecting { get; set; }

        //add HE spezified
        bool SelectedData { get; set; }

        IFeatureLayer RepresentationPointsLayer { get; set; }

        FeatureRelativePosition RelativePosition { get; set; }

        CatchmentAssigningMethod Method { get; set; }

        AssignmentSourceType AssignmentSourceType { get; set; }

        /// <summary>
        /// A list of site layers rather than a single layer, so one options object can cover
        /// several layers in one run.
        /// </summary>
        IList<IFogSiteLayer> SiteLayers { get; set; }
    }
}
