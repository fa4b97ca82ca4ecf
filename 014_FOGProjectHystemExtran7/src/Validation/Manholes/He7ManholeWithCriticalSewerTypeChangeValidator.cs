/*
 * Flags manholes where the sewer type changes between incoming and outgoing pipes in a rejected
 * way, and shows them as a layer. GetManholesWithConnectionToPipeType queries the pipe table once
 * per type and direction and returns sets of manhole ids. ValidateLayer intersects these sets and
 * collects the hits into one set. That set becomes a definition expression on the manhole feature
 * class, whose matching features are counted. Only pipes whose StructureType is null or Pipe take
 * part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation.Layers;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Manholes
{
    internal class He7ManholeWithCriticalSewerTypeChangeValidator : FogErrorLayerValidator
    {
        public He7ManholeWithCriticalSewerTypeChangeValidator(IFogStructure structure) : base(structure)
        {
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            IFogElement manholeElement = Structure["Manhole"];
            IFogElement pipeElement = Structure["Pipe"];
            HashSet<string> invalidManholeIds = new HashSet<string>();

            // Direction flag false reads ToManholeID, so these sets hold manholes that pipes of
            // the given type end at.
            HashSet<string> manholesWithUpperSanitaryPipes = GetManholesWithConnectionToPipeType(pipeElement, false, HeSewerType.Sanitary);
            HashSet<string> manholesWithUpperStormPipes = GetManholesWithConnectionToPipeType(pipeElement, false, HeSewerType.Storm);
            HashSet<string> manholesWithUpperCombinedPipes = GetManholesWithConnectionToPipeType(pipeElement, false, HeSewerType.Combined);

            // Direction flag true reads FromManholeID, so these sets hold manholes where such a
            // pipe starts. No set is built for combined pipes leaving a manhole, so a change to
            // combined is not flagged.
            HashSet<string> manholesWithDownstreamSanitaryPipe = GetManholesWithConnectionToPipeType(pipeElement, true, HeSewerType.Sanitary);
            HashSet<string> manholesWithDownstreamStormPipe = GetManholesWithConnectionToPipeType(pipeElement, true, HeSewerType.Storm);

            // Example: M1 is the ToManholeID of a sanitary pipe and the FromManholeID of a storm
            // pipe, so M1 is added. The HashSet keeps a manhole that matches several rules only
            // once.
            foreach (string manhole in manholesWithUpperSanitaryPipes.Where(manhole => manholesWithDownstreamStormPipe.Contains(manhole)))
            {
                invalidManholeIds.Add(manhole);
            }
            foreach (string manhole in manholesWithUpperStormPipes.Where(manhole => manholesWithDownstreamSanitaryPipe.Contains(manhole)))
            {
                invalidManholeIds.Add(manhole);
            }
            // A manhole fed by combined pipes is flagged when either a sanitary or a storm pipe
            // leaves it.
            foreach (string manhole in manholesWithUpperCombinedPipes.Where(manhole => manholesWithDownstreamSanitaryPipe.Contains(manhole) || manholesWithDownstreamStormPipe.Contains(manhole)))
            {
                invalidManholeIds.Add(manhole);
            }

            // The FogQueryConstructor.False expression stays in place when the set is empty.
            string definitionExpression = FogQueryConstructor.False(manholeElement);
            if (invalidManholeIds.Any())
            {
                definitionExpression = FogQueryConstructor.IdFieldInList(manholeElement.Fields.IDField.ESRIName, invalidManholeIds);
            }

            ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionExpression;
            // Flagged manholes are drawn as circles of size 12 in one fixed color.
            featureLayer.Renderer = new SimpleRendererClass
            {
                Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(ESRI.ArcGIS.Display.esriSimpleMarkerStyle.esriSMSCircle, 12, GraphicalUtils.GetRGBColor(40, 191, 103), 0, 1)
            };
            featureLayer.FeatureClass = manholeElement.ESRIFeatureClass;
            // The count uses the same expression, so it counts manhole features rather than
            // distinct ids.
            return new LayerValidationResult { InvalidItemsCount = GdbUtils.GetFeatureCount(featureLayer.FeatureClass, GdbUtils.CreateQueryFilter(string.Empty, definitionExpression)), AbleToValidate = true };
        }

        /// <summary>
        /// Returns ids of manholes linked to pipes of pipeType: upperManhole true reads
        /// FromManholeID, and false reads ToManholeID.
        /// </summary>
        private HashSet<string> GetManholesWithConnectionToPipeType(IFogElement pipeElement, bool upperManhole, HeSewerType pipeType)
        {
            HashSet<string> result = new HashSet<string>();
            string manholesOnlyCanConvey1DWhereClause = FogQueryConstructor.Or(FogQueryConstructor.FieldIsNull(pipeElement, "StructureType"), FogQueryConstructor.FieldEquals(pipeElement, "StructureType", (int)HePipeStructureType.Pipe));
            string pipeTypeWhereClause = FogQueryConstructor.FieldEquals(pipeElement, "Type", (int)pipeType);
            pipeTypeWhereClause = FogQueryConstructor.And(pipeTypeWhereClause, manholesOnlyCanConvey1DWhereClause);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, pipeTypeWhereClause);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter))
            {
                foreach (var row in cursor.Rows)
                {
                    string manholeId = pipeElement.GetRowValue<string>(row, upperManhole ? "FromManholeID" : "ToManholeID");
                    result.Add(manholeId);
                }
            }
            return result;
        }
    }
}
