/*
 * Removes a selected geometry from the existing area features of one runoff area type. CutOut
 * validates the three dependencies and picks the area types, either itself or through the given
 * argument. DoCutOut then walks the matching features with an update cursor. Covered features are
 * queued for deletion and partly covered ones get their shape trimmed. Failures from validation
 * and cutting reach callers wrapped in FogCatchmentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    public class FogCatchmentCutter : IFogCatchmentCutter
    {
        /// <summary>
        /// Name of the optional field that restricts the filter to features of the area type's
        /// catchment type.
        /// </summary>
        public const string CATCHMENT_TYPE_FOG_FIELD_NAME = "CatchmentType";

        #region IFogCatchmentCutter Members

        public IFogStructure Structure { get; set; }

        public IFogCatchmentShapeDensifier CatchmentShapeDensifier { get; set; }

        public IFogCatchmentCreator SimpleCreator { get; set; }

        /// <summary>
        /// Throws InvalidOperationException on the first missing dependency, in the order
        /// Structure, densifier, creator. All three must be set before either CutOut overload or
        /// CanCutOut is used.
        /// </summary>
        private void Validate()
        {
            if (Structure == null)
            {
                throw new InvalidOperationException("Structure is not specified");
            }
            if (CatchmentShapeDensifier == null)
            {
                throw new InvalidOperationException("CatchmentShapeDensifier is not specified");
            }
            if (SimpleCreator == null)
            {
                throw new InvalidOperationException("SimpleCreator is not specified");
            }
        }

        public virtual bool CanCutOut
        {
            get
            {
                Validate();
                // A null result from the selected group makes the answer false rather than
                // throwing. Otherwise the element must be a feature class that has a layer.
                IFogRunoffSourceAreaType areaType = Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup;
                if (areaType != null)
                {
                    IFogElement element = areaType.Element;
                    return element != null && element.IsFeatureClass && element.ESRIFeatureLayer != null;
                }
                return false;
            }
        }

        public void CutOut(IGeometry selection)
        {
            try
            {
                // Validation runs inside the try block, so a missing dependency surfaces wrapped
                // as FogCatchmentException rather than as a bare InvalidOperationException.
                Validate();
                IEnumerable<IFogRunoffSourceAreaType> areaTypes = GetCurrentRunoffSourceTypes();
                DoCutOut(selection, areaTypes);
            }
            catch (Exception error)
            {
                throw new FogCatchmentException(
                    Resources.CANT_CUT_OUT_CATCHMENT,
                    error);
            }
        }

        protected virtual IEnumerable<IFogRunoffSourceAreaType> GetCurrentRunoffSourceTypes()
        {
            // Returns a one-item sequence with the selected group's first area type, so DoCutOut
            // always has an item to take.
            return new[] { Structure.RunoffAreaTypes.FirstItemInSelectedGroup };
        }

        public void CutOut(IGeometry selection, IEnumerable<IFogRunoffSourceAreaType> areaTypes)
        {
            try
            {
                Validate();
                // In this base implementation only the first of areaTypes is processed. An empty
                // sequence makes First throw, which is reported as FogCatchmentException.
                DoCutOut(selection, areaTypes);
            }
            catch (Exception error)
            {
                throw new FogCatchmentException(
                    Resources.CANT_CUT_OUT_CATCHMENT,
                    error);
            }
        }

        protected virtual void DoCutOut(IGeometry selection, IEnumerable<IFogRunoffSourceAreaType> areaTypes)
        {
            bool hasSomethingChanged = false;
            // The element, spatial reference, feature class and group of this first type drive the
            // whole cut.
            IFogRunoffSourceAreaType firstAreaType = areaTypes.First();
            IFogElement firstAffectedElement = firstAreaType.Element;
            IFogObjectGroup afectedGroup = firstAffectedElement.FogObjectGroup;
            IFogGroupObjectNamesList oldCatchments = new FogGroupObjectNamesList();
            // project selection to objects' CS
            IGeometry globalSelection = selection.CopyAndProject(firstAffectedElement.ESRISpatialReference);
            // create query with selection
            IQueryFilter filter = globalSelection.CreateSpatialFilter(firstAffectedElement.ESRIFeatureClass);
            // For catchment area types that have a CatchmentType field, the spatial filter is
            // narrowed by type. For example, ESRI field name CTYPE and type 2 give the clause
            // CTYPE=2.
            if (firstAreaType.IsCatchment)
            {
                IFogField FieldCatchmentType = firstAffectedElement.Fields[CATCHMENT_TYPE_FOG_FIELD_NAME];
                if (FieldCatchmentType != null)
                {
                    filter.WhereClause = $"{FieldCatchmentType.ESRIName}={firstAreaType.CatchmentType}";
                }
            }
            // The update cursor visits each feature that meets the projected selection and passes
            // the type clause, if one was set.
            using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(firstAffectedElement.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in updateCursor.Features)
                {
                    // An empty difference means the selection covers the whole feature.
                    IGeometry resultingShape = GeometryUtils.GetDifference(feature.ShapeCopy, globalSelection);
                    if (resultingShape.IsNullOrEmpty())
                    {
                        // A fully covered feature is not deleted here. Its ID and OID are queued
                        // and handed to DeleteCatchments after the cursor is disposed.
                        string currentCatchmentID = firstAffectedElement.GetRowValue<string>(feature, firstAffectedElement.Fields.IDField.InternalName);
                        oldCatchments.Add(afectedGroup.CreateObjectName(currentCatchmentID, feature.OID));
                        hasSomethingChanged = true;
                    }
                    else if (!GeometryUtils.Equals(resultingShape, feature.Shape))
                    {
                        // if resulting catchment's shape is different then update one in DB
                        feature.Shape = resultingShape;
                        // The new shape is first given extra boundary points for this feature's
                        // OID. Then the updater is notified and the row is written through the
                        // cursor.
                        CatchmentShapeDensifier.AddExtraPointsToBoundaryCatchments(firstAreaType, resultingShape, feature.OID);
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingFeature(feature);
                        updateCursor.UpdateCurrent();
                        hasSomethingChanged = true;
                    }
                }
            }

            // The filter and the projected selection are released once the cursor is closed.
            CommonUtils.ReleaseComObjects(new object[] { filter, globalSelection });
            if (oldCatchments.Count > 0)
            {
                Structure.Catchment.DeleteCatchments(oldCatchments);
                hasSomethingChanged = true;
            }
            // update layer if need
            if (hasSomethingChanged)
            {
                // The layer is refreshed only when a feature was trimmed or deleted. A selection
                // that changes nothing leaves it untouched.
                firstAreaType.Element.Refresh(true);
            }
        }

        #endregion
    }
}
