/*
 * Splits the polygons of one site-area element along the features of a division element and writes
 * the resulting pieces back into the same feature class. DivideAreas first validates its inputs.
 * It then overlays the two feature classes with a quick union and collects every usable overlay
 * piece in a DividedSiteAreas set, keyed by the oid of the site area it came from. Next it rereads
 * the original features, drops areas below the minimal area and areas the set reports as lying
 * within division features, and removes duplicated parts. Finally it merges undersized parts into
 * neighbours, deletes the original site areas and inserts one feature per remaining part under a
 * generated id. Each stage stops early once the set is empty, and two public flags report the
 * outcome to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Evdania.Extran.Data.DataObjects;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Split;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using FOG.Common.Utilities.Quick.Union;

namespace FOG.Project.HystemExtran7.Catchment.Division
{
    /// <summary>
    /// Нарезает одну группу элементов по другой группе элементов
    /// </summary>
    internal class He7SingleSiteAreaDividerByElement
    {
        /// <summary>
        /// Контейнер, содержащий структуру водосборов.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Every area compared with Parameters.MinimalArea is measured in this reference, so the
        /// structure's setting decides the area units of that threshold.
        /// </summary>
        private ISpatialReference CalculationSpatialReference
        {
            get { return Structure.CalculationSpatialReference; }
        }

        /// <summary>
        /// Слой с элементами, по которым требуется "нарезать" элементы.
        /// </summary>
        public IFogElement DevisionElement { get; set; }

        /// <summary>
        /// Список oid выделенных геометрий делящего элемента. 
        /// </summary>
        public IList<int> SelectedDevisionElementOids { get; set; }

        /// <summary>
        /// Слой резиальных участков.
        /// </summary>
        public IFogElement SiteAreaElement { get; set; }

        /// <summary>
        /// Used without a null check, so it must be set before DivideAreas;
        /// He7SiteAreaDividerByElement supplies a dummy bar when its caller gives none.
        /// </summary>
        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Optional. When set, both the division features and the site-area features are limited to
        /// this envelope after it is projected into each class's own spatial reference; when null,
        /// all features of both classes take part.
        /// </summary>
        public IEnvelope DomainExtent { get; set; }

        /// <summary>
        /// Only MinimalArea is read here, and a value of zero or less turns off every size check,
        /// both here and in TooSmallAreaJoiner.
        /// </summary>
        public He7SiteAreaDividerByElementParameters Parameters { get; set; }

        /// <summary>
        /// Признак, что элемент площадей был изменён
        /// </summary>
        public bool IsSiteAreaElementUpdated { get; private set; }

        /// <summary>
        /// Признак, что при нарезке возникли деления по перекрытиям элементов-сегментов
        /// </summary>
        public bool IsDividedByOverlappingDevisionElements { get; private set; }

        /// <summary>
        /// Фабрика стратегй присвоения кодов из контейнера поодсборов.
        /// </summary>
        public IFogNamingStrategyFactory NamingStrategyFactory { get; set; }

        /// <summary>
        /// Стратегия присвоения кодов из контейнера поодсборов.
        /// </summary>
        private IFogSplitNamingStrategy NamingStrategy { get; set; }

        /// <summary>
        /// Нарезка одного слоя площадей по другому слою.
        /// </summary>
        public void DivideAreas()
        {
            // Fails before any progress or geometry work, so a missing input never leaves a
            // half-built overlay behind.
            Validate();
            IsSiteAreaElementUpdated = false;
            // The three stages get weights 1, 2 and 2, so discovery covers a fifth of the bar and
            // each update stage two fifths; each CreateShareCoverer below takes the next share in
            // that order.
            ProgressBar.PrepareWeightedTaskSharing(1, 2, 2);
            DividedSiteAreas dividedSiteAreas;
            using (IFogProgressBar subBar = ProgressBar.CreateShareCoverer())
                dividedSiteAreas = DiscoverDivisions(subBar);
            // Nothing overlapped, so the feature class is left untouched and
            // IsSiteAreaElementUpdated stays false.
            if (!dividedSiteAreas.Any()) 
                return;
            using (IFogProgressBar subBar = ProgressBar.CreateShareCoverer())
                UpdateDividedAreas(dividedSiteAreas, subBar);
            // Reloading and filtering may drop every area, for example when all of them are too
            // small to divide; the feature class is then not edited.
            if (!dividedSiteAreas.Any()) 
                return;
            using (IFogProgressBar subBar = ProgressBar.CreateShareCoverer())
                UpdateSiteAreasFeatureClass(dividedSiteAreas, subBar);
        }

        private void Validate()
        {
            if (Structure == null)
                throw new InvalidOperationException("Structure is not defined");
            if(DevisionElement == null)
                throw new InvalidOperationException("DevisionElement is not defined");
            if (SiteAreaElement == null)
                throw new InvalidOperationException("SiteAreaElement is not defined");
            if(NamingStrategyFactory == null)
                throw new InvalidOperationException("NamingStrategyFactory is not defined");
            if(Parameters == null)
                throw new InvalidOperationException("Parameters is not defined");
        }

        /// <summary>
        /// Расчет выборок записей для объединения и "рабочего" элемента
        /// </summary>
        /// <param name="progressBar"></param>
        private DividedSiteAreas DiscoverDivisions(IFogProgressBar progressBar)
        {
            // Two equal halves: building the overlay and reading it back.
            progressBar.PrepareSimpleTaskSharing(2);
            IFeatureClass intersections;
            QuickUnionClassConstructor unionConstructor;
            using (var subBar = progressBar.CreateShareCoverer())
            {
                // Three steps: the division filter, the site-area filter and the union itself.
                subBar.Initialize(null, 3);
                IQueryFilter divisionFilter = CreateDevisionElementFilter();
                subBar.Step();
                IQueryFilter sourceFilter = CreateSiteAreaFilter();
                subBar.Step();
                unionConstructor = new QuickUnionClassConstructor
                {
                    FeatureClass1 = DevisionElement.ESRIFeatureClass,
                    FeatureClass2 = SiteAreaElement.ESRIFeatureClass,
                    AttributeJoiningPolicy = QuickIntersectionAttributes.All
                };
                try
                {
                    // The union keeps all attributes of both inputs, so each output piece carries
                    // the oid fields of its source division feature and source site area, which
                    // AnalyzeIntersectionsClass reads back.
                    intersections = unionConstructor.CreateUnion(divisionFilter, sourceFilter);
                }
                catch (COMException)
                {
                    // COM errors from the overlay are rethrown as a catchment error that names
                    // both layers and points to geometry validation and repair; the COM exception
                    // itself is not attached as an inner exception.
                    throw new FogCatchmentException(
                        string.Format(Common.Properties.Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE,
                                      DevisionElement.DisplayName, SiteAreaElement.DisplayName) + Environment.NewLine + Environment.NewLine +
                        Common.Properties.Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX);
                }
                subBar.Step();
            }
            // unionConstructor is passed on because it knows the names it gave the two oid fields
            // in the output class.
            using (var subBar = progressBar.CreateShareCoverer()) 
                return AnalyzeIntersectionsClass(intersections, unionConstructor, subBar);
        }

        private IQueryFilter CreateSiteAreaFilter()
        {
            var sourceClauses = string.Empty;

            // The envelope is projected into the site-area class's reference before it is used;
            // without an extent the filter has no where clause and every site area is overlaid.
            if (DomainExtent != null)
            {
                var projectedSourcesDomain = GeometryUtils.CopyAndProject(DomainExtent, SiteAreaElement.ESRIFeatureClass);
                return GdbUtils.CreateSpatialFilter(projectedSourcesDomain, SiteAreaElement.ESRIFeatureClass);
            }
            return GdbUtils.CreateQueryFilter(string.Empty, sourceClauses);
        }

        private IQueryFilter CreateDevisionElementFilter()
        {
            // A null or empty selection list means no oid restriction, so every division feature
            // is used.
            var divisionClause = SelectedDevisionElementOids != null && SelectedDevisionElementOids.Any()
                                     ? FogQueryConstructor.OidInList(DevisionElement, SelectedDevisionElementOids)
                                     : string.Empty;

            if (DomainExtent != null)
            {
                // With an extent, the oid clause and an intersects test against the projected
                // envelope apply together.
                IEnvelope projectedDevisionDomain = GeometryUtils.CopyAndProject(DomainExtent, DevisionElement.ESRIFeatureClass);
                return GdbUtils.CreateSpatialFilter(string.Empty, divisionClause, projectedDevisionDomain, DevisionElement.ESRIFeatureClass.ShapeFieldName,
                    esriSpatialRelEnum.esriSpatialRelIntersects);
            }
            
            return GdbUtils.CreateQueryFilter(string.Empty, divisionClause);
        }

        private DividedSiteAreas AnalyzeIntersectionsClass(IFeatureClass intersectionsClass, QuickUnionClassConstructor intersectionsConstructor, IFogProgressBar progressBar)
        {
            if (intersectionsClass == null)
            { throw new ArgumentException("intersectionsClass is null"); }
            if (intersectionsConstructor == null)
            { throw new ArgumentException("intersectionsConstructor is null"); }
            if (progressBar == null)
            { throw new ArgumentException("progressBar is null"); }

            var dividedSiteAreas = new DividedSiteAreas();
            progressBar.Initialize(null, GdbUtils.GetFeatureCount(intersectionsClass));
            // Field positions are resolved once, by the names the union gave each source's oid
            // field, and then reused for every row.
            int crachmentOidIndex = intersectionsClass.FindField(intersectionsConstructor.GetOidFieldName(SiteAreaElement.ESRIFeatureClass));
            int divisionOidIndex = intersectionsClass.FindField(intersectionsConstructor.GetOidFieldName(DevisionElement.ESRIFeatureClass));
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(intersectionsClass, queryFilter, true))
            {
                foreach (var intersectionFeature in cursor.Features)
                {
                    // The site-area oid defaults to -1 when it can't be read as an integer. Such
                    // rows, for instance pieces of division features outside every site area, are
                    // skipped together with pieces whose shape is null, empty or has no area.
                    var catchmentOid = FogValuesConverter.ToInteger(intersectionFeature.GetRowValue(crachmentOidIndex), -1);
                    if (intersectionFeature == null)
                    { throw new NullReferenceException("intersectionFeature is null");}
                    if ((catchmentOid < 0) || IsInvalidIntersection(intersectionFeature.Shape))
                    { continue; }

                    // This oid can stay -1 for a piece of a site area that no division feature
                    // covers; that piece is still added as a part.
                    var devisionOid = FogValuesConverter.ToInteger(intersectionFeature.GetRowValue(divisionOidIndex), -1);

                    IGeometry shape = intersectionFeature.Shape;
                    // Each piece is projected into the site-area class's reference before it
                    // becomes a part, so later area checks and inserts work with the target
                    // class's own coordinates.
                    var sourceShape = GeometryUtils.CopyAndProject(shape, SiteAreaElement.ESRISpatialReference);
                    dividedSiteAreas.AddPart(catchmentOid, devisionOid, sourceShape);
                    progressBar.Step();
                }
            }
            return dividedSiteAreas;
        }

        private bool IsInvalidIntersection(IGeometry intersectionShape)
        {
            return GeometryUtils.IsNullOrEmpty(intersectionShape) || GeometryUtils.IsEmptyArea(intersectionShape);
        }

        #region Обновление слоя водосборов

        /// <summary>
        /// Settles which areas will really be divided before any feature is written.
        /// </summary>
        private void UpdateDividedAreas(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(2);

            using(var subBar = progressBar.CreateShareCoverer())
                UpdateDivisionByOriginalAreas(dividedSiteAreas, subBar);
            using(var subBar = progressBar.CreateShareCoverer())
                RemoveDuplicatedParts(dividedSiteAreas, subBar);
            // The two flags set below are provisional; UpdateSiteAreasFeatureClass sets both again
            // after it repeats the reload and the duplicate removal.
            dividedSiteAreas.RemoveAreasWithinDevsionAreas();
            IsDividedByOverlappingDevisionElements = dividedSiteAreas.Any(dividedSiteArea => dividedSiteArea.IsDividedByOverlappingDevisionAreas);
            IsSiteAreaElementUpdated = dividedSiteAreas.Any();
        }

        private void UpdateSiteAreasFeatureClass(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            // A new naming strategy is built on each call from the shared factory and seeded with
            // the ids already present in the site-area element, before any feature is deleted or
            // inserted.
            NamingStrategy = new FogSplitNamingStrategy(NamingStrategyFactory);
            NamingStrategy.InitializeWithExistingIds(SiteAreaElement);

            // Five equal shares: reload, duplicate removal, joining small parts, deletion and
            // insertion.
            progressBar.PrepareSimpleTaskSharing(5); 
            using (IFogProgressBar subBar = progressBar.CreateShareCoverer())
                UpdateDivisionByOriginalAreas(dividedSiteAreas, subBar);

            IsSiteAreaElementUpdated = dividedSiteAreas.Any();
            using (IFogProgressBar subBar = progressBar.CreateShareCoverer())
            {
                RemoveDuplicatedParts(dividedSiteAreas, subBar);
                IsDividedByOverlappingDevisionElements = dividedSiteAreas.Any(dividedSiteArea => dividedSiteArea.IsDividedByOverlappingDevisionAreas);
            }

            // Merging runs after duplicate removal, so small parts are joined only among the parts
            // that will actually be written.
            using(var subBar = progressBar.CreateShareCoverer())
                JoinTooSmallPartsParts(dividedSiteAreas, subBar);

            using(progressBar.CreateShareCoverer())
            {
                // Originals are deleted before the parts are inserted, so the parts replace them;
                // the attribute row kept in each DividedSiteArea still supplies the copied values
                // and the name root.
                DeleteAreasToDivide(dividedSiteAreas);
            }
            using(var subBar = progressBar.CreateShareCoverer())
                InsertFeaturesForOtherGeometryParts(dividedSiteAreas, subBar);
        }

        /// <summary>
        /// Calls RemoveDuplicatedParts on each area in turn, stepping the bar once per area.
        /// </summary>
        private static void RemoveDuplicatedParts(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            progressBar.Initialize(null, dividedSiteAreas.Count());
            foreach (DividedSiteArea dividedSiteArea in dividedSiteAreas)
            {
                dividedSiteArea.RemoveDuplicatedParts();
                progressBar.Step();
            }
        }

        private void JoinTooSmallPartsParts(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            // A MinimalArea of zero or less makes JoinSmalls return at once and leaves every part
            // as it is.
            var joiner = new TooSmallAreaJoiner
                             {
                                 MinimalArea = Parameters.MinimalArea, 
                                 CalculationSpatialReference = CalculationSpatialReference
                             };
            
            progressBar.Initialize(null, dividedSiteAreas.Count());
            foreach (DividedSiteArea dividedArea in dividedSiteAreas)
            {
                joiner.JoinSmalls(dividedArea);
                progressBar.Step();
            }
        }

        /// <summary>
        /// Устранение наложений исходного полигона на элементы нарезки
        /// </summary>
        /// <param name="dividedSiteAreas"></param>
        /// <param name="progressBar"></param>
        private void UpdateDivisionByOriginalAreas(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            // Areas flagged IsAreaWithinDevisionElement are skipped and never reread from the
            // feature class.
            var oidsToUpdate = dividedSiteAreas.Where(dividedArea => !dividedArea.IsAreaWithinDevisionElement).
                Select(dividedArea => dividedArea.Oid).ToList();
            if (!oidsToUpdate.Any())
            {
                return;
            }
            
            // All originals are read in one query with an oid-list clause; the progress total
            // counts OidsInvolved, which may be larger than the number of rows read, so the bar
            // need not reach its end.
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidInList(SiteAreaElement, oidsToUpdate));
            progressBar.Initialize(null, dividedSiteAreas.OidsInvolved.Count());

            using (var cursor = FOGCursor.MakeSearchCursor(SiteAreaElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    progressBar.Step();
                    // The set is indexed by oid, and every feature returned matches an oid taken
                    // from it.
                    var dividedSiteArea = dividedSiteAreas[feature.OID];
                    // A too-small area is removed from the set, so its original feature is neither
                    // deleted nor replaced.
                    if(IsTooSmallToDivide(feature, dividedSiteArea))
                    {
                        dividedSiteAreas.RemoveForOid(feature.OID);
                        continue;
                    }
                    dividedSiteArea.UpdateByOriginalFeature(feature, SiteAreaElement);
                }
            }
        }

        private bool IsTooSmallToDivide(IFeature feature, DividedSiteArea dividedSiteArea)
        {
            // Zero or a negative minimum disables the check, and every area is divided.
            if(Parameters.MinimalArea <= 0)
                return false;

            double currentArea;
            // Areas are compared in the calculation reference; when the factory codes differ, a
            // projected copy is measured instead and its COM object is released right away.
            if (feature.Shape.SpatialReference.FactoryCode == CalculationSpatialReference.FactoryCode)
                currentArea = ((IArea)feature.Shape).Area;
            else
            {
                IGeometry projectedGeometry = GeometryUtils.CopyAndProject(feature.Shape, CalculationSpatialReference);
                currentArea = ((IArea)projectedGeometry).Area;
                projectedGeometry.ReleaseComObject();
            }
            // A whole area below the minimum is never divided.
            if(currentArea < Parameters.MinimalArea)
                return true;

            // With no parts there is nothing to compare, so the size of the whole area alone
            // decides.
            if (dividedSiteArea.DevidedParts.Count == 0)
                return false;

            // With MinimalArea 100 and a whole area of 150, parts of 60 and 90 make it too small,
            // while parts of 40 and 110 do not; a part of exactly 100 counts as small because the
            // test is strictly greater.
            foreach (var geometryAndCatchmentOid in dividedSiteArea.DevidedParts)
            {
                double devidedPartArea;
                if (geometryAndCatchmentOid.Geometry.SpatialReference.FactoryCode == CalculationSpatialReference.FactoryCode)
                    devidedPartArea = ((IArea)geometryAndCatchmentOid.Geometry).Area;
                else
                {
                    IGeometry projectedGeometry = GeometryUtils.CopyAndProject(geometryAndCatchmentOid.Geometry, CalculationSpatialReference);
                    devidedPartArea = ((IArea)projectedGeometry).Area;
                    projectedGeometry.ReleaseComObject();
                }

                if(devidedPartArea > Parameters.MinimalArea)
                    return false; //есть как минимум одна из частей, которая не является маленькой
            }
            // все части маленькие, значит такой участок считается "маленьким"
            return true;
        }

        private void DeleteAreasToDivide(IEnumerable<DividedSiteArea > dividedSiteAreas)
        {
            IFogGroupObjectNamesList namesList = new FogGroupObjectNamesList();
            foreach (var dividedSiteArea in dividedSiteAreas)
            {
                // Each object name combines the row's ID with the feature oid, and all originals
                // go into a single DeleteCatchments call.
                namesList.Add(SiteAreaElement.FogObjectGroup.CreateObjectName(dividedSiteArea.Row.ID, dividedSiteArea.Oid));
            }
            Structure.Catchment.DeleteCatchments(namesList);
        }

        private void InsertFeaturesForOtherGeometryParts(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            // The progress total is the number of parts over all areas, stepped once per inserted
            // feature.
            int partCount = dividedSiteAreas.Sum(dividedSiteArea => dividedSiteArea.DevidedParts.Count);
            progressBar.Initialize(null, partCount);

            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(SiteAreaElement.ESRIFeatureClass))
            {
                foreach (DividedSiteArea dividedSiteArea in dividedSiteAreas)
                {
                    // A parent without an ID can't seed names for its parts, so insertion stops
                    // with the element and oid in the message; the edit operation of
                    // He7SiteAreaDividerByElement is then aborted.
                    if (string.IsNullOrEmpty(dividedSiteArea.Row.ID))
                    {
                        throw new NotApplicableDataException(string.Format(Resources.NO_NAME_TEMPLATE, dividedSiteArea.Row.Element.DBName, dividedSiteArea.Row.OID));
                    }
                    // The generator restarts from the parent's ID, so the names of one area's
                    // parts are derived from that ID.
                    NamingStrategy.ResetGenerator(dividedSiteArea.Row.ID);
                    
                    foreach (var geometryAndCatchmentOid in dividedSiteArea.DevidedParts)
                    {
                        progressBar.Step();
                        IGeometry dividedShape = geometryAndCatchmentOid.Geometry;
                        
                        IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(SiteAreaElement.ESRIFeatureClass);
                        // Copies the parent's attributes; the shape this leaves in the buffer is
                        // what the ModelArea scaling below measures as the parent area, before it
                        // is replaced.
                        dividedSiteArea.Row.ToRowBuffer(featureBuffer);

                        var modelAreaEnabled = dividedSiteArea.Row.GetNullableRowValue<bool>("ModelAreaEnabled");
                        // When ModelAreaEnabled is true, ModelArea is scaled by the part's share
                        // of the parent shape: ModelArea 500 on a parent of area 1000 gives a
                        // factor of 0.5, so a part of area 300 gets 150.
                        if (modelAreaEnabled.GetValueOrDefault())
                        {
                            double rowArea = ((IArea)((IClone)featureBuffer.Shape).Clone()).Area;
                            // Parents with area under 1e-9 keep the copied ModelArea unchanged,
                            // which avoids a division by zero or near zero.
                            if (rowArea >= 0.000000001)
                            {
                                var updatedModelValue = dividedSiteArea.Row.GetNullableRowValue<double>("ModelArea").GetValueOrDefault()/rowArea;
                                var updatedShapeArea = ((IArea)dividedShape).Area*updatedModelValue;
                                featureBuffer.Value[SiteAreaElement.Fields
                                    .FindESRIIndex("ModelArea")] = updatedShapeArea;
                            }
                        }
                        // The part shape replaces the parent shape only after the scaling has
                        // measured it.
                        featureBuffer.Shape = dividedShape;
                        // Every part, including the first, gets a new id from the generator reset
                        // above.
                        string generatedName = NamingStrategy.GetIdForSplittingResult();
                        SiteAreaElement.SetRowValue(featureBuffer, SiteAreaElement.Fields.IDFieldName, generatedName);
                        cursor.InsertFeature(featureBuffer);
                        
                    }
                }
            }
        }

        #endregion
    }
}
