using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    /// <summary>
    /// Implementation of <see cref="IFogCatchmentCreator"/> interface.
    /// </summary>
    public class FogCatchmentCreator : IFogCatchmentCreator
    {
        /// <summary>
        /// Name of settings key, containing parent runoff area description
        /// </summary>
        protected const string PARENT_AREA_DESCRIPTION = "ParentAreaDescription";

        #region Module level fields

        /// <summary>
        /// FOG project element that contains catchment polygons
        /// </summary>
        protected IFogElement m_catchmentElement;

        /// <summary>
        /// FOG project element that contains connection points
        /// </summary>
        protected IFogElement m_connectionPointElement;

        /// <summary>
        /// FOG project element that contains connection table
        /// </summary>
        protected IFogElement m_connectionTableElement;

        /// <summary>
        /// Feature class that contains catchment polygons
        /// </summary>
        protected IFeatureClass m_catchmentFeatureClass;

        /// <summary>
        /// Feature class that contains connection points
        /// </summary>
        protected IFeatureClass m_connectionPointFeatureClass;

        /// <summary>
        /// Feature layer object, representing catchments
        /// </summary>
        protected IFeatureLayer m_catchmentFeatureLayer;

        /// <summary>
        /// Feature layer object, representing connection points
        /// </summary>
        protected IFeatureLayer m_connectionPointFeatureLayer;

        /// <summary>
        /// Table object, representing connection table
        /// </summary>
        protected ITable m_connectionTable;

        #endregion

        /// <summary>
        /// Gets or sets the reference to current project
        /// </summary>
        public IFogProject CurrentProject { get; set; }

        /// <summary>
        /// Gets or sets catchment geometry densification tool
        /// </summary>
        public IFogCatchmentShapeDensifier CatchmentShapeDensifier { get; set; }

        /// <summary>
        /// Gets or sets the flag that indicates whether to search for connection
        /// points overlapping new catchment and to automatically assign it after creating 
        /// </summary>
        public bool AutoAssignCatchmentsAfterCreating { get; set; }

        /// <summary>
        /// Gets reference to catchment data structure objects
        /// </summary>
        protected IFogStructure Structure
        {
            // Throws a NullReferenceException if CurrentProject is unset, so it may only be used
            // after Validate has passed or from code that Validate guards.
            get { return CurrentProject.Structure; }
        }

        /// <summary>
        /// Gets object that contains methods for catchment calculating (this object will
        /// be used to get/set catchment-to-connection point relationship)
        /// </summary>
        protected IFogCatchmentEngine CatchmentEngine
        {
            get { return Structure.Catchment; }
        }

        /// <summary>
        /// Gets the enum value, representing the type of catchment-to-connection point relationship
        /// </summary>
        private FogCatchmentRelationshipType CatchmentRelationshipType
        {
            get { return CatchmentEngine.CatchmentRelationshipType; }
        }

        /// <summary>
        /// Validates the class before usage and throws <see cref="InvalidOperationException"/>
        /// when critical members aren't initialized
        /// </summary>
        private void Validate()
        {
            // Both checks run before the try block in CreateCatchment, so a missing member
            // surfaces as InvalidOperationException instead of being wrapped in
            // FogCatchmentException.
            if (CurrentProject == null)
            {
                throw new InvalidOperationException("CurrentProject is not specified");
            }
            if (CatchmentShapeDensifier == null)
            {
                throw new InvalidOperationException("CatchmentShapeDensifier is not specified");
            }
        }

        /// <summary>
        /// Initialize catchment, connection point and connection table members.
        /// </summary>
        protected virtual void InitDatabaseMembers()
        {
            //
            //initialize catchment members
            //
            m_catchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
            // A missing element leaves the related fields at whatever they held before, so a later
            // call can still see values from an earlier project structure.
            if (m_catchmentElement != null)
            {
                m_catchmentFeatureClass = m_catchmentElement.ESRIFeatureClass;
                m_catchmentFeatureLayer = m_catchmentElement.ESRIFeatureLayer;
            }
            //
            //initialize connection point members
            //
            m_connectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            if (m_connectionPointElement != null)
            {
                m_connectionPointFeatureClass = m_connectionPointElement.ESRIFeatureClass;
                m_connectionPointFeatureLayer = m_connectionPointElement.ESRIFeatureLayer;
            }
            //
            //initialize connection table members
            //
            m_connectionTableElement = Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];
            // A null connection table element is what TryAssignCatchmentToConnectionPoint checks
            // to skip auto assignment entirely.
            if (m_connectionTableElement != null)
            {
                m_connectionTable = m_connectionTableElement.ESRITable;
            }
        }

        /// <summary>
        /// Creates catchment by polygon geometry
        /// </summary>
        /// <param name="geometry">Polygon geometry</param>
        /// <param name="parameters">Collection of parameters for initializing new catchment</param>
        /// <returns>OID of newly created catchment</returns>
        public virtual int CreateCatchment(IGeometry geometry,
                                           ISimpleParametersDictionary parameters)
        {
            // Validate is called outside the try block so that configuration errors are not
            // reported as a catchment creation failure.
            Validate();

            try
            {
                // Members are reloaded on every call, so the creator follows structure changes
                // between calls at the cost of repeated lookups.
                InitDatabaseMembers();

                var catchmentIdFieldIndex =
                    m_catchmentElement.Fields.FindESRIIndex(StructureConstants.Catchments.CATCHMENT_ID);

                string runoffAreaId;
                // A caller-supplied identifier is used as it stands, with no uniqueness check;
                // only the generated name comes from the project's free-name logic.
                if (parameters.ContainsKey(StructureConstants.Catchments.CATCHMENT_ID))
                {
                    runoffAreaId = (string)parameters[StructureConstants.Catchments.CATCHMENT_ID];
                }
                else
                {
                    runoffAreaId = CurrentProject.GetFreeName(m_catchmentElement);
                }

                // The geometry is simplified and projected in place, so the caller's object is
                // changed and the same instance is later passed to the densifier and the
                // assignment step.
                GeometryUtils.Simplify(geometry);
                GeometryUtils.Project(geometry, m_catchmentFeatureClass);
                //
                //input transaction
                //
                int createdID;
                // Disposing the cursor ends the insert, so createdID is only used once the using
                // block has closed.
                using (FOGCursor tableInsertCursor = FOGCursor.MakeInsertCursor(m_catchmentFeatureClass))
                {
                    IFeatureBuffer fBuffer =
                        GdbUtils.CreateFeatureBuffer(m_catchmentFeatureClass);
                    fBuffer.Shape = geometry;
                    // The identifier is written before CopyValuesToNewCatchment runs, so an
                    // override that writes the same field replaces it.
                    GdbUtils.SetRowValue(fBuffer, catchmentIdFieldIndex, runoffAreaId);
                    //
                    //copy values
                    //
                    CopyValuesToNewCatchment(fBuffer, parameters);
                    //
                    //insert new catchment
                    //
                    createdID = tableInsertCursor.InsertFeature(fBuffer);
                }

                var curRunoffSourceAreaType = Structure.RunoffAreaTypes.FirstItemInSelectedGroup;
                // Densification runs after the insert because it needs the new OID, and it is
                // given the geometry already projected into the catchment class's spatial
                // reference.
                CatchmentShapeDensifier.AddExtraPointsToBoundaryCatchments(curRunoffSourceAreaType, geometry, createdID);

                OnCatchmentCreated(createdID, parameters);

                // Assignment runs after OnCatchmentCreated, so derived post-creation actions do
                // not yet see connection table rows for the new catchment.
                if (AutoAssignCatchmentsAfterCreating)
                {
                    TryAssignCatchmentToConnectionPoint(geometry, runoffAreaId);
                }

                return createdID;
            }
            catch (Exception exception)
            {
                // Every failure after validation, including failures in overrides, the densifier
                // and auto assignment, is rethrown wrapped, so the insert may already have been
                // committed when this exception is raised.
                throw new FogCatchmentException(Resources.CANT_CREATE_CATCHMENT, exception);
            }
        }

        /// <summary>
        /// Links the new catchment to connection points that intersect it. Nothing happens when
        /// there is no connection table or the relationship type is Unknown.
        /// </summary>
        private void TryAssignCatchmentToConnectionPoint(IGeometry geometry, string catchmentId)
        {
            if (m_connectionTableElement != null &&
                CatchmentRelationshipType != FogCatchmentRelationshipType.Unknown)
            {
                //
                //fetch connection points in catchment boundaries
                //

                var geometryCopy = (IGeometry)GeometryUtils.CreateCopy(geometry);
                // A copy is projected so that the geometry the caller passed in keeps the
                // catchment spatial reference.
                GeometryUtils.Project(geometryCopy, m_connectionPointElement.ESRISpatialReference);

                var filter = GdbUtils.CreateSpatialFilter(
                    string.Empty,
                    FogQueryConstructor.FieldIsNotNull(m_connectionPointElement.Fields.IDField.ESRIName),
                    geometryCopy, m_connectionPointElement.Fields.ShapeFieldName,
                    esriSpatialRelEnum.esriSpatialRelIntersects);

                // A set is used so that a point ID appearing more than once is only linked once.
                var connectionPointIds = new HashSet<string>();

                using (var tableSearchCursor = FOGCursor.MakeSearchCursor(m_connectionPointFeatureClass, filter, true))
                {
                    int idFieldIndex = m_connectionPointElement.Fields.IDField.ESRIIndex;

                    foreach (IFeature curFeature in tableSearchCursor.Features)
                    {
                        var curConnectionPointId = (string)GdbUtils.GetRowValue(curFeature, idFieldIndex);

                        if (!string.IsNullOrEmpty(curConnectionPointId))
                        {
                            connectionPointIds.Add(curConnectionPointId);
                        }
                    }
                }

                // The filter and the projected copy are COM objects created here and are released
                // only on the success path; an exception from the search leaves them to the
                // finalizer.
                CommonUtils.ReleaseComObject(filter);
                CommonUtils.ReleaseComObject(geometryCopy);

                // With no intersecting points no query is built, which also avoids an empty IN ()
                // clause.
                if (connectionPointIds.Count > 0)
                {
                    string connectionPointIdsList =
                        FOGCursor.CreateCommaSeparatedList(connectionPointIds, true);
                    string query = string.Format("{0} IN ({1})",
                                                 m_connectionTableElement.Fields.FindESRIName(StructureConstants.ConnectionTable.CONNECTION_POINT_ID),
                                                 connectionPointIdsList);

                    // Only rows for the candidate points are loaded, and the same query is passed
                    // to SetConnectionTableRows so that the write-back covers exactly this subset.
                    IFogConnectionTableRowCollection connectionPointRelationships =
                        CatchmentEngine.GetConnectionTableRows(query);

                    if (CatchmentRelationshipType == FogCatchmentRelationshipType.OneToOne
                        || CatchmentRelationshipType == FogCatchmentRelationshipType.OneToMany)
                    {
                        //
                        //When the connection table should store relationships of only single type,
                        //we are going to remove connection points, that have associated catchments
                        //in the connection table.
                        //
                        connectionPointIds.ExceptWith(
                            connectionPointRelationships.Select(conTableRow => conTableRow.ConnectionPointID));
                    }

                    if (connectionPointIds.Count > 0)
                    {
                        if (CatchmentRelationshipType == FogCatchmentRelationshipType.OneToOne
                            || CatchmentRelationshipType == FogCatchmentRelationshipType.ManyToOne)
                        {
                            //
                            //New catchment can't be assigned to multiple connection points
                            //

                            string connectionPointId = connectionPointIds.First();

                            var emptyConnTableRow = new FOGConnectionTableRow(catchmentId, connectionPointId, false);
                            connectionPointRelationships.Add(emptyConnTableRow);

                            CatchmentEngine.SetConnectionTableRows(connectionPointRelationships, query);
                        }
                        else if (CatchmentRelationshipType == FogCatchmentRelationshipType.OneToMany
                                 || CatchmentRelationshipType == FogCatchmentRelationshipType.ManyToMany)
                        {
                            //
                            //store relation lines for all candidate connection points
                            //

                            foreach (var candidateConnectionPointId in connectionPointIds)
                            {
                                // The three-argument constructor gives OID -1 and Created true, so
                                // these rows appear in FindCreatedItems when they are written
                                // back.
                                connectionPointRelationships.Add(new FOGConnectionTableRow(catchmentId,
                                    candidateConnectionPointId, false));
                            }

                            CatchmentEngine.SetConnectionTableRows(connectionPointRelationships, query);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When overridden in the derived class, copies the values of fields from parameters to the feature buffer
        /// </summary>
        protected virtual void CopyValuesToNewCatchment(IFeatureBuffer featureBuffer, ISimpleParametersDictionary parameters)
        {
        }

        /// <summary>
        /// When overridden in the derived class, implements custom post-creating actions
        /// </summary>
        protected virtual void OnCatchmentCreated(int oid, ISimpleParametersDictionary parameters)
        {
        }

        /// <summary>
        /// Copies non standard field values to catchment polygon
        /// </summary>
        /// <param name="featureBuffer"></param>
        /// <param name="parameters"> </param>
        protected void CopyNonStandardFieldValuesToCatchmentIfParentAreaExists(IFeatureBuffer featureBuffer, ISimpleParametersDictionary parameters)
        {
            if (parameters.ContainsKey(PARENT_AREA_DESCRIPTION))
            {
                var parentAreaDescription = parameters[PARENT_AREA_DESCRIPTION] as IRunoffAreaDescription;
                if (parentAreaDescription != null)
                {
                    var nsfCopier = new NotStandardFieldCopier();
                    nsfCopier.CopyNonStandardFieldValues(parentAreaDescription.Row, featureBuffer);
                }
            }
        }
    }
}
