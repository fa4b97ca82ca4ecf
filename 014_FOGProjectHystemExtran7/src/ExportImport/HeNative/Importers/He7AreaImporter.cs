/*
 * Imports FlaecheDO entities from the native model into area feature tables, filling the attribute
 * fields shared by all variants and then a shape. He7AreaImporter loads the default runoff
 * parameters once per DoImport, before the base class walks the model, so Assign can fall back to
 * a default parameter set. He7AreaImporterForRealGeometries converts the entity's own polygon and
 * flags whether the measured area deviates from the stored size. He7AreaImporterVirtualArea
 * handles only entities without Geometry and places a circle at the stored centroid, at the
 * midpoint of the assigned pipe, or beside the source extent.
 */
using DotSpatial.Projections;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;
using Evdania.Extran.Data.DataObjects;
using System;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Derived classes choose which entities they accept through CantImport.
    /// ManholeCoordinateLocator is read only by the virtual-area placement, which dereferences it,
    /// so it must be assigned before such an import.
    /// </summary>
    internal abstract class He7AreaImporter :
        He7SingleElementCenteredSectionImporter<FlaecheDO>,
        IHe7NativeManholeLocatorUser
    {
        /// <summary>
        /// Null until DoImport creates and loads it; Assign reads it through
        /// GetDefaultParameterSetId, so Assign must not run before DoImport.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> m_defaultParametersDataset;
        private readonly He7SiteAreaAssigner m_siteAreaAssigner;

        protected abstract bool CantImport(FlaecheDO entity);

        protected He7AreaImporter(IFogStructure structure)
            : base(structure)
        {
            m_siteAreaAssigner = new He7SiteAreaAssigner();
        }

        /// <summary>
        /// Sealed so subclasses filter only through CantImport. An entity is skipped if the base
        /// check rejects it, or else if CantImport returns true. For inserts the base check rejects
        /// a disallowed operation or an ID that is already present; for updates it rejects a
        /// disallowed operation or a null entity.
        /// </summary>
        protected sealed override bool CantInsertEntity(FlaecheDO entity)
        {
            if (base.CantInsertEntity(entity)) return true;
            return CantImport(entity);
        }

        protected sealed override bool CantUpdateEntity(FlaecheDO entity)
        {
            if (base.CantUpdateEntity(entity)) return true;
            return CantImport(entity);
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            m_defaultParametersDataset = new He7DefaultRunoffParametersDataset(Structure);
            m_defaultParametersDataset.LoadData();
            base.DoImport(model);
        }

        protected override void Assign(FlaecheDO entity, IRowBuffer row)
        {
            var layerset = this.ElementToImportInto;
            layerset.SetRowValue(row, "StormInletID", entity.Haltung);
            layerset.SetRowValue(row, "StormwaterTreatmentID", entity.Regenwasserbehandlung);
            layerset.SetRowValue(row, "RaingaugeId", entity.Regenschreiber);
            m_siteAreaAssigner.AssignRunoffConcentrationParameters(layerset, entity, row);
            layerset.SetRowValue(row, "Remark", entity.Kommentar);
            layerset.SetRowValue(row, "AdditionalText1", entity.Zusatztext1);
            layerset.SetRowValue(row, "AdditionalText2", entity.Zusatztext2);
            layerset.SetRowValue(row, "LockedAssignment", entity.ZuordnungGesperrt);
            // The ID field receives entity.Name, which is the key the base class uses to find
            // existing rows and to look entities up during updates.
            layerset.SetRowValue(row, layerset.Fields.IDFieldName, entity.Name);
            // Groesse is scaled by 10000 for ModelArea, e.g. 0.25 becomes 2500.
            layerset.SetRowValue(row, "ModelArea", entity.Groesse * 10000);
            // True whenever the entity holds a pipe reference, independent of the Haltung text
            // written to StormInletID.
            layerset.SetRowValue(row, "IndependentAssignment", entity.HaltungRef != null);
            // An empty or null Parametersatz falls back to the BuildingParameterSetId of the first
            // default runoff parameter row, or to null when that dataset has no rows.
            layerset.SetRowValue(row, "ParameterSetId", !string.IsNullOrEmpty(entity.Parametersatz) ? 
                entity.Parametersatz : this.GetDefaultParameterSetId());
            layerset.SetRowValue(row, "AreaGroup", entity.Flaechengruppe);
            layerset.SetRowValue(row, "PollutionCategory", entity.Belastungskategorie);

            // Einzelflaeche is not written to any field; a non-empty value only adds a log message
            // naming the entity.
            if (!string.IsNullOrEmpty(entity.Einzelflaeche)) {
                this.Logger.Add(string.Format(FOG.Project.HystemExtran7.Properties.Resources.SITE_AREA_TO_SITE_AREA_ASSIGNMENT_NOT_SUPPORTED_TEMPLATE, entity.Name));
            }
        }

        private string GetDefaultParameterSetId()
        {
            if (this.m_defaultParametersDataset.Items.Count == 0) return null;
            // Only the first EStG instance counts.
            IHe7DefaultRunoffParameters estgParam = this.m_defaultParametersDataset.Items[0];
            return GetDefaultParameterSetId(estgParam);
        }

        private string GetDefaultParameterSetId(IHe7DefaultRunoffParameters defaultParameters)
        {
            return defaultParameters.BuildingParameterSetId;
        }

        public IManholeCoordinateLocator ManholeCoordinateLocator { get; set; }
    }

    internal abstract class He7AreaImporterForRealGeometries : He7AreaImporter
    {
        protected He7AreaImporterForRealGeometries(IFogStructure structure) : base(structure)
        {
        }

        protected override void Assign(FlaecheDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            // The entity geometry is converted from the structure's calculation spatial reference
            // into the target element's spatial reference before it is stored as the feature
            // shape.
            var geometry = DotSpatialPolygonConverter.CreateEsriPolygonFromDotSpatialMultipolygon(entity.Geometry, this.Structure.CalculationSpatialReference, this.ElementToImportInto.ESRISpatialReference);
            ((IFeatureBuffer)row).Shape = geometry;

            // Both areas are rounded to whole units before the comparison. For example, a computed
            // 2500.4 becomes 2500 and a size of 0.2501 gives 2501; the difference is 1, so
            // ModelAreaEnabled is true, while a difference under 1 after rounding leaves it false.
            var areaCalcArea = Math.Round(((ESRI.ArcGIS.Geometry.IArea)geometry).Area);
            var areaReadArea = Math.Round(entity.Groesse * 10000);

            var areasDeviate = Math.Abs(areaCalcArea - areaReadArea) >= 1;

            var layerset = this.ElementToImportInto;

            layerset.SetRowValue(row, "ModelAreaEnabled", areasDeviate);

            layerset.SetRowValue(row, "RunoffGeneration2D", entity.Flaeche2D);
        }
    }

    internal class He7AreaImporterVirtualArea : He7AreaImporter
    {
        public He7AreaImporterVirtualArea(IFogStructure structure) : base(structure)
        {
            // The target is fixed here to the VirtualArea element, which Assign and the base
            // import then read through ElementToImportInto.
            this.ElementToImportInto = this.Structure["VirtualArea"];
        }

        protected override bool CantImport(FlaecheDO entity)
        {
            bool entityHasGeometryInHystemExtranSourceProject = entity.Geometry != null;

            // We import all sites w/o geometries as virtual areas.
            // Thus if the site has a geometry, we do not touch it.
            return entityHasGeometryInHystemExtranSourceProject;
        }

        protected override void Assign(FlaecheDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            bool positionIsVirtual;
            // positionIsVirtual stays false only when the stored centroid coordinates are used.
            var geometry = this.CreateAreaGeometry(entity, out positionIsVirtual);

            ((IFeatureBuffer)row).Shape = geometry;

            this.ElementToImportInto.SetRowValue(row, "VirtualLocation", positionIsVirtual);
        }

        private ESRI.ArcGIS.Geometry.IGeometry CreateAreaGeometry(FlaecheDO areaItem, out bool positionIsVirtual)
        {
            ESRI.ArcGIS.Geometry.ISpatialReference spatialReference = this.ElementToImportInto.ESRISpatialReference;

            positionIsVirtual = false;

            var areaM2 = areaItem.Groesse * 10000; // [m^2] // unit ha = 10^4 m^2

            // Both centroid coordinates must be present; if either is null, the entity is placed
            // virtually.
            if (areaItem.GeomSchwerpunktXKoordinate is not null &&
                areaItem.GeomSchwerpunktYKoordinate is not null)
            {
                // area has real geometry in Hystem Extran without radius:
                ESRI.ArcGIS.Geometry.IPoint centerPoint = GeometryUtils.CreatePointAsIs(
                    areaItem.GeomSchwerpunktXKoordinate.GetValueOrDefault(),
                    areaItem.GeomSchwerpunktYKoordinate.GetValueOrDefault(),
                    spatialReference);
                // Clamping to at least 1 keeps a zero or negative size from reaching
                // CreateCircleForArea. Both branches build the circle the same way and differ only
                // in the center point.
                return GeometryUtils.CreateCircleForArea(System.Math.Max(areaM2, 1), centerPoint);

            }
            else
            {
                // area geometry is virtual
                positionIsVirtual = true;
                var pipe = areaItem.HaltungRef;
                ESRI.ArcGIS.Geometry.IPoint centerPoint;
                // Pipe-based placement needs the pipe and both of its manhole references;
                // otherwise the fallback point beside the source extent is used.
                if (pipe is not null && pipe.SchachtObenRef is not null && pipe.SchachtUntenRef is not null)
                {
                    centerPoint = this.CreatePipeBasedAreaCenter(pipe);
                }
                else
                {
                    centerPoint = this.CreateUnassignedAreaCenter();
                }
                return GeometryUtils.CreateCircleForArea(System.Math.Max(areaM2, 1), centerPoint);

            }
        }

        private ESRI.ArcGIS.Geometry.IPoint CreatePipeBasedAreaCenter(RohrDO pipe)
        {
            // Coordinates come from ManholeCoordinateLocator, which must already be assigned; a
            // null result is handled below like a missing point.
            FOG.Interfaces.IPoint2D fromNodeCoordinates = this.ManholeCoordinateLocator.GetNodeCoordinates(
                pipe.SchachtObenRef, pipe.SchachtOben, this.ImportMode);
            FOG.Interfaces.IPoint2D toNodeCoordinates = this.ManholeCoordinateLocator.GetNodeCoordinates(
                pipe.SchachtUntenRef, pipe.SchachtUnten, this.ImportMode);

            var x1 = fromNodeCoordinates?.X ?? 0;
            var y1 = fromNodeCoordinates?.Y ?? 0;
            var x2 = toNodeCoordinates?.X ?? 0;
            var y2 = toNodeCoordinates?.Y ?? 0;

            // Null coordinates become 0, so a null result and a point at exactly (0,0) both lead
            // to the fallback.
            if ((x1 == 0 && y1 == 0) || (x2 == 0 && y2 == 0))
            {
                // we use a fallback if any of the manholes has not been imported, yet.
                return CreateUnassignedAreaCenter();
            }

            return this.CreatePipeBasedAreaGeometry(x1, y1, x2, y2);
        }

        private ESRI.ArcGIS.Geometry.IPoint CreatePipeBasedAreaGeometry(double x1, double y1, double x2, double y2)
        {
            // Midpoint of the two manholes, e.g. (100,200) and (300,400) give (200,300).
            double x = 0.5 * (x1 + x2);
            double y = 0.5 * (y1 + y2);
            var geometry = GeometryUtils.CreatePointAsIs(x, y, this.ElementToImportInto.ESRISpatialReference);
            // no need to create a buffer. This will be done by the calling method.
            return geometry;
        }

        private ESRI.ArcGIS.Geometry.IPoint CreateUnassignedAreaCenter()
        {
            ESRI.ArcGIS.Geometry.ISpatialReference sr = this.ElementToImportInto.ESRISpatialReference;
            // The source extent is projected into the target spatial reference so the offset and
            // the resulting point share its units.
            var sourceStructureExtent = GeometryUtils.CopyAndProject(this.Context.SourceExtent, sr);

            // The point lies to the right of the extent's XMax, at the distance
            // GetDistanceFromMeters returns for 100 in sr, and at the extent's YMin. With a null
            // or empty extent it falls back to (0,0).
            var x = GeometryUtils.IsNullOrEmpty(sourceStructureExtent) ? 0 : sourceStructureExtent.XMax + GeometryUtils.GetDistanceFromMeters(sr, 100);
            var y = GeometryUtils.IsNullOrEmpty(sourceStructureExtent) ? 0 : sourceStructureExtent.YMin;

            return GeometryUtils.CreatePointAsIs(x, y, sr);
        }
    }
}
