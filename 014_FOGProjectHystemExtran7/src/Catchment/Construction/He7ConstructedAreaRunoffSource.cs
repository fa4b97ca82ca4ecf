/*
 * Holds the data of one inserted runoff source area: its OID, id, geometry, type, runoff and sewer
 * flags, and its assignment.
 */
namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    using ESRI.ArcGIS.Geometry;
    using FOG.Interfaces;

    class He7ConstructedAreaRunoffSource :
        IHe7ConstructedAreaRunoffSource
    {
        public He7ConstructedAreaRunoffSource()
        {
            SewerType = HeSewerType.Unknown;
        }

        /// <summary>
        /// Chains to the default constructor, so SewerType starts as Unknown here too.
        /// </summary>
        public He7ConstructedAreaRunoffSource(string areaId) : this()
        {
            AreaId = areaId;
        }

        public int Oid { get; set; }

        public string AreaId { get; set; }

        public IGeometry Geometry { get; set; }

        public IFogRunoffSourceAreaType AreaType { get; set; }

        public bool NoRunoff { get; set; }

        public HeSewerType SewerType { get; set; }


        public IFogRunoffAreaAssignment Assignment { get; set; }
    }
}
