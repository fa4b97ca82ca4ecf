/*
 * Builds the geometry of one connection line from a connection table row. It looks up the shape of
 * the runoff source and the shape of the connection point by ID, each in the element named by its
 * dataset. It then passes both shapes to FogConnectionLineGeometryConstructor. Either shape is
 * null when its name is missing or incomplete.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Catchment.Connection.Line
{
    public class FogSingleConnectionGeometryBuilder
    {
        private readonly IFogStructure m_structure;

        private readonly FogConnectionLineGeometryConstructor m_geometryConstructor;

        public FogSingleConnectionGeometryBuilder(IFogStructure structure)
        {
            if (structure == null) throw new ArgumentNullException(nameof(structure));

            m_structure = structure;
            if (structure == null) throw new ArgumentNullException(nameof(structure));

            m_geometryConstructor = new FogConnectionLineGeometryConstructor(structure);
        }

        public IGeometry Build(IFogConnectionTableRow connection)
        {
            var runoffSourceGeometry = ReadGeometryAsIs(connection.RunoffSource);
            var connectionPointGeometry = ReadGeometryAsIs(connection.ConnectionPoint);
            return m_geometryConstructor.CreateConnectionGeometry(runoffSourceGeometry, connectionPointGeometry);
        }

        private IGeometry ReadGeometryAsIs(IFogRunoffSourceName name)
        {
            // A runoff source needs both an ID and a dataset name; without either one, no lookup
            // is made.
            if (string.IsNullOrEmpty(name?.ID) || string.IsNullOrEmpty(name.DatasetName)) return null;
            var element = m_structure.GetElementByDatabaseName(name.DatasetName);
            return ReadGeometryAsIs(element, name.ID);
        }

        private IGeometry ReadGeometryAsIs(IFogConnectionPointName name)
        {
            // Only a null ID skips the lookup here; an empty ID still leads to a query.
            if (name?.ID == null) return null;
            // Without a dataset name, the structure's element named ConnectionPoint is searched.
            var element = !string.IsNullOrEmpty(name.DatasetName)
                ? m_structure.GetElementByDatabaseName(name.DatasetName)
                : m_structure["ConnectionPoint"];
            return ReadGeometryAsIs(element, name.ID);
        }

        private IGeometry ReadGeometryAsIs(IFogElement element, string id)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (id == null) throw new ArgumentNullException(nameof(id));

            var queryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(element, true, true, element.Fields.IDFieldName),
                FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, id)
            );

            using (var cursor = element.Search(queryFilter))
            {
                // Uses only the first feature with the ID, and returns null when no feature
                // matches. The shape is read before the cursor is disposed.
                return cursor.Features.FirstOrDefault()?.Shape;
            }
        }
    }
}
