/*
 * Carries out a catchment split. SplitCatchments gets the full plan from the subclass's task
 * constructor and deletes every catchment being split. It then creates the pieces in each affected
 * area type with parameters cloned from their original, refreshes that type's element, and returns
 * the new IDs grouped by element internal name. Any failure except NotApplicableDataException is
 * wrapped in FogCatchmentException. Structure and CatchmentCreator must be set before splitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Split
{
    public abstract class FogCatchmentSplitter
    {
        public const string SHOW_DIALOG_PARAMETER_NAME = "ShowDialog";
        public const string CONNECTION_TABLE_PARAMETER_KEY = "ConnectionTableParameterKey";
        public const string PARENT_AREA_DESCRIPTION = "ParentAreaDescription";
        /// <summary>
        /// Subclasses supply the constructor that plans the split, including how it reads existing
        /// connections.
        /// </summary>
        protected abstract FogAreaSplitTaskConstructor CreateSplitTaskConstructor();

        public IFogStructure Structure { get; set; }

        public IFogCatchmentCreator CatchmentCreator { get; set; }
        protected IFogRunoffAreaDescriptionFactory AreaDescriptionFactory { get; set; }

        public virtual Dictionary<string, string[]> SplitCatchments(IPolycurve splittingGeometry)
        {
            Dictionary<string, string[]> result;

            try
            {
                AllCatchmentsSplitContexts totalSplitContext = CollectSplitTaskContext(splittingGeometry);

                // deleting might fail, so do this first
                DeleteSplittedCatchments(totalSplitContext);

                CreateSplitResultantCatchments(totalSplitContext);

                result = CollectCreatedIdsByClass(totalSplitContext);
            }
            catch (NotApplicableDataException)
            {
                // Rethrown unchanged, so data problems such as a generated ID too long for the ID
                // field reach the caller with their own message.
                throw;
            }
            catch (System.Exception ex)
            {
                throw new FogCatchmentException(Resources.CANT_SPLIT_CATCHMENT, ex);
            }
            return result;
        }

        private void CreateSplitResultCatchment(SplitCatchmentContext splitContext, IGeometry geometry, IFogAreaConstructionParameters parameters)
        {
            try
            {
                // Records each OID in the context as soon as its piece is created.
                int oid = CatchmentCreator.CreateCatchment(geometry, parameters);
                splitContext.NewCatchmentOids.Add(oid);
            }
            catch (System.Exception ex)
            {
                throw new FogCatchmentException(Resources.CANT_CREATE_CATCHMENT, ex);
            }
        }

        protected AllCatchmentsSplitContexts CollectSplitTaskContext(IPolycurve splittingGeometry)
        {
            FogAreaSplitTaskConstructor constructor = CreateSplitTaskConstructor();
            return constructor.CollectSplitTaskContext(splittingGeometry);
        }

        protected void DeleteSplittedCatchments(AllCatchmentsSplitContexts totalSplitContext)
        {
            foreach (IFogRunoffSourceAreaType areaType in totalSplitContext.AreaTypesAffected)
            {
                SplitCatchmentContext context = totalSplitContext.GetContext(areaType);
                DeleteCatchments(context.CatchmentNamesToDelete);
            }
        }

        private void DeleteCatchments(IFogGroupObjectNamesList names)
        {
            Structure.Catchment.DeleteCatchments(names);
        }

        private void CreateSplitResultantCatchments(AllCatchmentsSplitContexts totalSplitContext)
        {
            foreach (IFogRunoffSourceAreaType areaType in totalSplitContext.AreaTypesAffected)
            {
                SplitCatchmentContext context = totalSplitContext.GetContext(areaType);
                AddNewAreasToDataset(context);
                areaType.Element.Refresh();
            }
        }

        /// <summary>
        /// Creates one catchment for each planned piece of this area type. Pieces whose original
        /// has no construction parameters are not created.
        /// </summary>
        private void AddNewAreasToDataset(SplitCatchmentContext splitCatchmentContext)
        {
            IFogRunoffSourceAreaType areaType = splitCatchmentContext.AreaType;

            foreach (string newCatchmentId in splitCatchmentContext.GetAllNewAreaIds())
            {
                SplitAreaDescription newAreaDescription = splitCatchmentContext.TryGetNewArea(newCatchmentId);
                if (newAreaDescription == null)
                {
                    // Thrown when an ID listed by the context has no description, which means the
                    // context is inconsistent.
                    throw new Exception("Area does not exist even though it's id is among valid ones");
                }
                IGeometry catchmentGeometry = splitCatchmentContext.GetNewAreaGeometry(newCatchmentId);
                IFogAreaConstructionParameters constructionParameters = splitCatchmentContext.TryGetConstructionParametersForNewArea(newCatchmentId);
                if (constructionParameters != null)
                {
                    // Cloned because all pieces of one catchment share its parameters object; each
                    // piece needs its own connections, parent row and ID values.
                    constructionParameters = (IFogAreaConstructionParameters) constructionParameters.Clone();

                    if (constructionParameters.Connections != null)
                    {
                        // Points the original's connections at the piece's new ID.
                        constructionParameters.Connections = constructionParameters.Connections.ChangeAreaId(newCatchmentId);
                    }
                    constructionParameters.ShowDialog = false;
                    constructionParameters.ParentRow = newAreaDescription.ParentArea.Row;
                    // Uses a fresh row buffer keyed by the new ID, with the ID field set, so the
                    // created feature carries the ID chosen by the naming strategy.
                    constructionParameters.CustomValues = new Objects.Row.FogPartialRowBuffer(new Project.ExportImport.Core.StringUniqueRowId(){Id = newCatchmentId});
                    constructionParameters.CustomValues[areaType.Element.Fields.IDField.ESRIIndex] = newCatchmentId;
                    
                    CreateSplitResultCatchment(splitCatchmentContext, catchmentGeometry, constructionParameters);
                }
            }
        }

        /// <summary>
        /// Maps each affected element's internal name to the IDs planned for its new areas. When
        /// two area types share an element name, their lists are merged case-insensitively without
        /// duplicates; for example, {"A_1","a_2"} and {"A_2"} merge to {"A_1","a_2"}.
        /// </summary>
        protected static Dictionary<string, string[]> CollectCreatedIdsByClass(AllCatchmentsSplitContexts totalSplitContext)
        {
            var result = new Dictionary<string, string[]>();
            foreach (IFogRunoffSourceAreaType areaType in totalSplitContext.AreaTypesAffected)
            {
                IFogElement element = areaType.Element;
                var categoryKey = element.InternalName;
                var ids = totalSplitContext.GetContext(areaType).NewCatchmentIds.ToArray();

                string[] idList;
                if (!result.TryGetValue(categoryKey, out idList))
                {
                    result[categoryKey] = ids;
                }
                else if (idList != null)
                {
                    result[categoryKey] = ids.Union(idList, StringComparer.CurrentCultureIgnoreCase).ToArray();
                }
            }
            return result;
        }
    }
}
