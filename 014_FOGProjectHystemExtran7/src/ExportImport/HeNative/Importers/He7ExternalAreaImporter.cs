/*
 * Imports AussengebietDO entities as polygon features of the ExternalAreas element and their CN
 * tables into the CnAreas dataset. DoImport loads a He7CnAreaDataset before the base import runs,
 * so Assign can stage each entity's CN entries into it, then saves and disposes it. Each area gets
 * a square of its total area centred on its own coordinates or its manhole. If neither is known,
 * it gets a circle next to the source extent. ManholeCoordinateLocator must be set before
 * importing.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas;
using FOG.Project.Objects.RowDataset;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7ExternalAreaImporter : He7SingleElementCenteredSectionImporter<AussengebietDO>,
                                                    IHe7NativeManholeLocatorUser
    {
        /// <summary>
        /// Exists only during DoImport; Assign relies on it being loaded.
        /// </summary>
        private He7CnAreaDataset m_cnAreaDataset;

        public IManholeCoordinateLocator ManholeCoordinateLocator { get; set; }

        #region Constructors

        public He7ExternalAreaImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = this.Structure["ExternalAreas"];
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// CnAreas is emptied too, since its rows belong to the external areas being cleared.
        /// </summary>
        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);
            GdbUtils.ClearTable(this.Structure["CnAreas"].ESRITable);
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            m_cnAreaDataset = new He7CnAreaDataset(Structure);
            m_cnAreaDataset.LoadData();
            base.DoImport(model);
            m_cnAreaDataset.SaveData();
            m_cnAreaDataset.Dispose();
        }

        protected override void Assign(AussengebietDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "Name", entity.Name);
            ElementToImportInto.SetRowValue(row, "ManholeId", entity.Schacht);
            ElementToImportInto.SetRowValue(row, "RaingaugeId", entity.Regenschreiber);
            ElementToImportInto.SetRowValue(row, "TimePatternId", entity.Zeitmuster);
            ElementToImportInto.SetRowValue(row, "Comments", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "BaseDischargeRate", entity.BasisZufluss);
            // The converter's enum result is stored as a short.
            ElementToImportInto.SetRowValue(row, "CalculationMethod",
                                            (short)He7NativeDomainsConverter.GetHeExternalAreaCalculationMethod(entity.Verfahren));
            ElementToImportInto.SetRowValue(row, "Length", entity.FliessLaenge);
            ElementToImportInto.SetRowValue(row, "FromHeight", entity.HoeheOben);
            ElementToImportInto.SetRowValue(row, "ToHeight", entity.HoeheUnten);
            ((ESRI.ArcGIS.Geodatabase.IFeatureBuffer)row).Shape = CreateAreaGeometry(entity);

            AssignCnAreas(entity);
        }

        private void AssignCnAreas(AussengebietDO entity)
        {
            // A null table leaves the entity's CN entries untouched; an empty one still runs
            // RemoveAll and ReconcileEditableItems.
            if (entity.Tabelle != null)
            {
                m_cnAreaDataset.InitializeEditableItemsForParent(entity.Name);
                // Existing entries for this parent are removed before the imported ones are added.
                m_cnAreaDataset.EditableItems.RemoveAll();
                foreach (var value in entity.Tabelle)
                {
                    // order of factor and area from network is inconsistent here, as they use different specs
                    var cnArea = m_cnAreaDataset.CreateNewItem();
                    // The key is truncated to int, e.g. 74.6 becomes 74.
                    cnArea.Cn = (int)value.Key;
                    cnArea.Area = value.Value;
                    m_cnAreaDataset.AddToCurrentlyEditable(cnArea);
                }
                m_cnAreaDataset.ReconcileEditableItems();
            }
        }

        private ESRI.ArcGIS.Geometry.IGeometry CreateAreaGeometry(AussengebietDO entity)
        {
            // create an area at least 1 m² large, to ensure completeness for flooding maps in auxiliary calculations
            double areaM2 = entity.Gesamtflaeche * 10000;
            var sr = ElementToImportInto.ESRISpatialReference;

            // Example: Gesamtflaeche 0.5 gives 5000; 0 gives 0, which is raised to 1.0 here.
            areaM2 = Math.Max(areaM2, 1.0);
            // Explicit coordinates win over the manhole position, though the locator is queried in
            // both cases.
            var haveCoords = entity.XKoordinate.HasValue && entity.YKoordinate.HasValue;
            var point = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtRef, entity.Schacht, ImportMode);

            if (!haveCoords && point == null)
            {
                return CreateUnassignedArea(areaM2);
            }

            double x, y;
            if (haveCoords)
            {
                x = entity.XKoordinate.GetValueOrDefault();
                y = entity.YKoordinate.GetValueOrDefault();
            }
            else
            {
                x = point.X;
                y = point.Y;
            }

            // Half the edge of a square with that area, converted to the spatial reference's
            // units: 5000 gives an edge of about 70.71 m, so about 35.36 m on each side of the
            // centre.
            var halfEdge = GeometryUtils.GetDistanceFromMeters(sr, Math.Sqrt(areaM2)) / 2.0;

            var pt1 = GeometryUtils.CreatePoint(x - halfEdge, y - halfEdge, sr);
            var pt2 = GeometryUtils.CreatePoint(x + halfEdge, y - halfEdge, sr);
            var pt3 = GeometryUtils.CreatePoint(x + halfEdge, y + halfEdge, sr);
            var pt4 = GeometryUtils.CreatePoint(x - halfEdge, y + halfEdge, sr);

            // The corners run lower left, lower right, upper right, upper left before the polygon
            // is simplified.
            return GeometryUtils.Simplify(GeometryUtils.CreatePolygon(new[] { pt1, pt2, pt3, pt4 }), true);
        }

        /// <summary>
        /// Places a circle of the given area 100 m to the right of the projected source extent's
        /// right edge, level with its bottom, or at 0,0 when that extent is null or empty.
        /// </summary>
        private ESRI.ArcGIS.Geometry.IGeometry CreateUnassignedArea(double area)
        {
            var sr = ElementToImportInto.ESRISpatialReference;

            var extent = GeometryUtils.CopyAndProject(Context.SourceExtent, sr);
            var x = GeometryUtils.IsNullOrEmpty(extent) ? 0.0 : extent.XMax + GeometryUtils.GetDistanceFromMeters(sr, 100.0);
            var y = GeometryUtils.IsNullOrEmpty(extent) ? 0.0 : extent.YMin;

            var point = GeometryUtils.CreatePointAsIs(x, y, sr);

            return GeometryUtils.CreateCircleForArea(area, point);
        }

        #endregion Methods
    }
}
