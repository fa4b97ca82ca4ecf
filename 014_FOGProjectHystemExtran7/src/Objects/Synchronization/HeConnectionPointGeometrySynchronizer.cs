/*
 * Keeps connection-point features in line with their parent features. ReadParent condenses a
 * parent feature into its id, its nullable sewer type and a copy of its shape.
 * MoveConnectionPoints writes the type and the projected shape onto the matching ConnectionPoint
 * rows in a single update cursor. Both overrides work on HeSimplifiedConnectionPointParent, which
 * carries the sewer type alongside the inherited parent data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    [PublicAPI]
    public class HeConnectionPointGeometrySynchronizer :
        ConnectionPointGeometrySynchronizer<HeSimplifiedConnectionPointParent>
    {
        public HeConnectionPointGeometrySynchronizer(IFogStructure structure) : base(structure)
        {
        }

        protected override HeSimplifiedConnectionPointParent ReadParent(IFeature parentFeature)
        {
            // The parent element is looked up by the name that the catchment settings give for
            // connection-point parents.
            IFogElement parentElement = Structure[Structure.Catchment.ConnectionPointParent];

            return new HeSimplifiedConnectionPointParent
            {
                Id = parentElement.GetRowValue<string>(parentFeature, parentElement.Fields.IDFieldName),
                SewerType = parentElement.GetNullableRowValue<HeSewerType>(parentFeature, "Type"),
                Shape = parentFeature.ShapeCopy
            };
        }

        protected override void MoveConnectionPoints(params HeSimplifiedConnectionPointParent[] parents)
        {
            // An empty array is rejected with ArgumentNullException instead of being treated as
            // nothing to do.
            if (parents.Length == 0)
            {
                throw new ArgumentNullException(nameof(parents));
            }

            Dictionary<string, HeSimplifiedConnectionPointParent> parentLookup = null;

            try
            {
                parentLookup = parents.ToDictionary(p => p.Id);
            }
            catch (ArgumentException ex)
            {
                // ToDictionary throws ArgumentException when two parents share an id; that case is
                // reported as a validation error about duplicated ids.
                throw new FogValidationException(
                    Resources.DUPLICATED_IDS_IN_PIPE_TABLE,
                    ex);
            }

            IFogElement connectionPoints = Structure["ConnectionPoint"];

            string[] fieldsToInclude = { "ConnectionPointID", "Type" };

            string fieldsList = FogQueryConstructor.MakeFieldsList(
                connectionPoints,
                true,
                true,
                fieldsToInclude);

            // The cursor selects only connection points whose id field value is among the parent
            // ids.
            string parentIdList = FogQueryConstructor.IdFieldInList(
                connectionPoints.Fields.IDField.ESRIName,
                parentLookup.Keys);

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(fieldsList, parentIdList);

            using (FOGCursor cursor = connectionPoints.Update(queryFilter))
            {
                foreach (IFeature row in cursor.Features)
                {
                    // The lookup goes by the ConnectionPointID field; a value that is not a parent
                    // id would throw KeyNotFoundException.
                    string parentId = connectionPoints.GetRowValue<string>(row, "ConnectionPointID");
                    HeSimplifiedConnectionPointParent parent = parentLookup[parentId];

                    connectionPoints.SetRowValue(row, "Type", parent.SewerType);
                    // The parent's shape copy is projected into the connection points' spatial
                    // reference before it is assigned.
                    row.Shape = GeometryUtils.Project(parent.Shape, connectionPoints.ESRISpatialReference);

                    cursor.UpdateCurrent();
                }
            }

            // The query filter is a COM object and is released once the cursor has been disposed.
            queryFilter.ReleaseComObject();
        }
    }
}
