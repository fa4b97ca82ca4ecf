/*
 * Declares a manhole in the profile as a construct object with a string id and an integer object
 * id. It has a geographic coordinate and optional top and bottom levels, each with a measured
 * flag. Changed twins sit beside the levels and are settled through bool-returning AcceptChanges
 * and DeclineChanges, the same pair IPipeObject declares. Attached pipes are reached through
 * PipesInManhole.
 */
using System;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IManholeObject : IConstructObject, INetworkIdentifiable, IFogNetworkPathManhole, INetworkIdentifiableEx
    {
        IPoint2D GeographicCoordinate { get; set; }
        IGeometry AssociatedGeometry { get; set; }
        /// <summary>
        /// Nullable, so a manhole may lack a level, while TopLevelMax and BottomLevelMin return
        /// plain doubles.
        /// </summary>
        System.Nullable<double> TopLevel { get; set; }
        System.Nullable<double> BottomLevel { get; set; }
        bool TopLevelMeasured { get; set; }
        bool BottomLevelMeasured { get; set; }
        double FixUpX { get; set; }

        bool IsChanged { get; }
        System.Nullable<double> ChangedTopLevel { get; set; }
        System.Nullable<double> ChangedBottomLevel { get; set; }
        bool ChangedTopLevelMeasured { get; }
        bool ChangedBottomLevelMeasured { get; }
        IPipeInManholeArray PipesInManhole { get; }

        double TopLevelMax { get; }
        double BottomLevelMin { get; }
        double ChangedTopLevelMax { get; }
        double ChangedBottomLevelMin { get; }

        void RallbackTopLevel();
        void RallbackBottomLevel();

        bool AcceptChanges();
        bool DeclineChanges();

        /// <summary>
        /// Of the two overloads, this one also takes the object id and coordinate; the other takes
        /// only the id, levels, flags and structure flag.
        /// </summary>
        void Set(int oid, string id, IPoint2D geographicCoordinate, System.Nullable<double> topLevel, System.Nullable<double> bottomLevel, 
            bool topLevelMeasured, bool bottomLevelMeasured, bool isStructure);

        void Set(string id, System.Nullable<double> topLevel, System.Nullable<double> bottomLevel, bool topLevelMeasured, 
            bool bottomLevelMeasured, bool isStructure);

        bool IsStructure { get; set; }
    }
}
