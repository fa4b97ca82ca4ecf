/*
 * Assigns selected features to a drainage target inside one workspace edit session, or clears
 * their assignment when the target is null. AssignSourcesToTarget opens the session and calls
 * AssignUnsafe. AssignUnsafe walks each element's selected ids and picks one branch by element
 * kind and target kind: runoff sources to connection points, external areas and inlets to
 * manholes, stormwater treatment sites to an inlet, and surfaces to treatment sites. The two
 * catchment intersection indicators sit in fields only while AssignUnsafe runs, so
 * IsNotIndependentlyAssignable works only within that call. ValidateAssigment is a separate check
 * that warns when the target row is filled or out of service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.Validation;
using FOG.Project.HystemExtran7.Properties;
using IRow = ESRI.ArcGIS.Geodatabase.IRow;
using IFeature = ESRI.ArcGIS.Geodatabase.IFeature;
using IFeatureBuffer = ESRI.ArcGIS.Geodatabase.IFeatureBuffer;
using IQueryFilter = ESRI.ArcGIS.Geodatabase.IQueryFilter;

namespace FOG.Project.HystemExtran7.Catchment.Assign.SimpleManual
{
   public class He7SimpleManualAssigner
   {
      #region Fields

      /// <summary>
      /// Supplies the workspace, elements by internal name, validators and the catchment engine
      /// used by every query and edit below.
      /// </summary>
      private readonly IFogStructure m_structure;

      /// <summary>
      /// Set at the start of the using block in AssignUnsafe and disposed at its end.
      /// IsNotIndependentlyAssignable uses it for non-point sources and for point sources whose
      /// allowed connection range is Storm.
      /// </summary>
      private IHe7AreaIntersectingCatchmentIndicator m_catchmentIntersectionIndicator;
      /// <summary>
      /// Has the same lifetime as the field above. It is used only for point sources whose allowed
      /// connection range is not Storm.
      /// </summary>
      private IHe7AreaIntersectingCatchmentIndicator m_sanitaryCatchmentIntersectionIndicator;

      /// <summary>
      /// Список имён элементов которые можно назначать на водоотведение с обработкой поверхностного стока на площадках очистки.
      /// Если добавлются новые элементы надо добавить обработку элементов в методе He7SimpleManualAssigner.AssignUnsafe().
      /// </summary>
      private readonly HashSet<string> m_sourcesAssignableToStormwaterTreatment = new HashSet<string>( new[]
      {
         "Building", "Green", "Road", "Water", "VirtualArea", "Catchment"
      } );

      #endregion

      #region .ctor

      public He7SimpleManualAssigner( IFogStructure structure )
      {
         m_structure = structure;
      }

      #endregion

      #region API

      /// <summary>
      /// Runs AssignUnsafe inside one edit operation, so the writes for all elements share a
      /// session. The session is named as the assignment tool when target is non-null and as the
      /// unassign tool when it is null. Any exception aborts the session and is rethrown, including
      /// the FogValidationException thrown for an invalid inlet target.
      /// </summary>
      public void AssignSourcesToTarget( IDictionary<IFogElement, IEnumerable<string>> sources, AssignmentTarget target )
      {
         var editingOperation = new FogWorkspaceEditingOperation( m_structure.Workspace );
         try
         {
            editingOperation.StartEditing();
            AssignUnsafe( sources, target );
            var editSessionName = target != null
               ? Resources.MANUAL_ASSIGNMENT_TOOL
               : Resources.MANUAL_UNASSIGN_TOOL;
            editingOperation.StopEditing( editSessionName );
         }
         catch ( Exception )
         {
            // Ends the session through AbortEditing rather than StopEditing, then rethrows with
            // the original stack trace.
            editingOperation.AbortEditing();
            throw;
         }
      }

      /// <summary>
      /// Returns true with a null warning unless inactive network validation is on and the target
      /// is a manhole or connection point whose row is filled or out of service. A manhole target
      /// is looked up by id in Manhole, and a connection point target by id in Pipe. Any other
      /// element name passes without a query. Whenever validation is on, target must be non-null
      /// because its ElementName is read.
      /// </summary>
      public bool ValidateAssigment( IDictionary<IFogElement, IEnumerable<string>> sources,
         AssignmentTarget target, out string warning )
      {
         warning = null;

         // The cast requires the structure's validators to be He7Validators, otherwise it throws
         // InvalidCastException.
         if (!((He7Validators)m_structure.Validators).InactiveNetworkValidationOn)
            return true;

         IFogElement element;
         string planningStateFieldName;
         if (target.ElementName == "Manhole")
         {
            element = m_structure["Manhole"];
            planningStateFieldName = "PlanningState";
         }
         else if (target.ElementName == "ConnectionPoint")
         {
            element = m_structure["Pipe"];
            planningStateFieldName = "PlanningState";
         }
         else
            return true;

         string queryPlanned = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, target.Id);
         IQueryFilter targetsQueryFilter = GdbUtils.CreateQueryFilter( "", queryPlanned );

         using ( FOGCursor rowsCursors = FOGCursor.MakeSearchCursor(element, targetsQueryFilter, true) )
         {
            foreach ( IRow row in rowsCursors.Rows )
            {
               // A null field value is replaced by default(PlanningState), so a row without a
               // state is judged by the enum's zero value.
               PlanningState planningState = element.GetNullableRowValue<PlanningState>( row, 
                                               planningStateFieldName) ?? default(PlanningState);

               // Returns at the first inactive row, so if the id matches several rows, one
               // inactive row is enough to fail.
               if ( planningState == PlanningState.Filled || planningState == PlanningState.OutOfService )
               {
                  warning = Resources.TARGET_ELEMENT_IS_INAVITVE;
                  return false;
               }
            }
         }

         return true;
      }
      #endregion

      #region Private methods
      /// <summary>
      /// Назначает выбранные объекты на заданную цель без управления сеансом редактирования.
      /// </summary>
      /// <param name="sources"></param>
      /// <param name="target">Цель назначения; null снимает назначение.</param>
      private void AssignUnsafe( IDictionary<IFogElement, IEnumerable<string>> sources, AssignmentTarget target )
      {
         // A null target yields a null id and a null element name, which the branches below write
         // as cleared values.
         string targetId = target?.Id;
         string targetElementName = target?.ElementName;
         
         // The indicators are assigned to fields so IsNotIndependentlyAssignable can reach them.
         // They are disposed only after all entries of sources have been processed.
         using ( m_catchmentIntersectionIndicator = ((He7CatchmentEngine)m_structure.Catchment).CreateCatchmentIntersectionIndicator() )
         using ( m_sanitaryCatchmentIntersectionIndicator = ((He7CatchmentEngine)m_structure.Catchment).CreateSanitaryCatchmentIntersectionIndicator() )
         {
            // Each entry pairs an element with the ids selected in it. All of those ids are
            // matched by one query on the element's ID field.
            foreach ( var item in sources )
            {
               IFogElement element = item.Key;
               string queryObjets = FogQueryConstructor.IdFieldInList( 
                  element, element.Fields.IDFieldName, item.Value );

               IQueryFilter queryObjetsFilter = GdbUtils.CreateQueryFilter( "", queryObjets );

               // Branch order matters: a runoff source is handled here only when unassigning or
               // when the target is a connection point. For example, a runoff source assigned to a
               // StormwaterTreatment target fails this test and falls through; if its name is in
               // the treatment list, it reaches the last branch.
               if ( m_structure.Catchment.CatchmentModel.IsRunoffSource( element ) &&
                     (targetElementName == null || targetElementName == "ConnectionPoint"))
               {
                  var assignableHeDataset =
                     (IHe7AssignableDataset)m_structure.Catchment.CatchmentModel.CreateRunoffSourceDataset( element );
                  using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, queryObjetsFilter ) )
                  {
                     foreach (IFeature source in cursor.Features)
                     {
                        // Only datasets that also implement IHe7RunoffSourceAssignmentDataset get
                        // the overlap check. Others go straight to saving the assignment.
                        var runoffSourceAssignableDataset = assignableHeDataset as IHe7RunoffSourceAssignmentDataset;
                        // When a catchment overlaps the source, the IndependentAssignment flag is
                        // set true. It is not set back to false here.
                        if ( runoffSourceAssignableDataset != null && IsNotIndependentlyAssignable( runoffSourceAssignableDataset, source ) )
                        {
                           //независимые назначения
                           element.SetRowValue( source, element.InternalName == "PointSource" ?
                                                         "IndependentAssignment" : "IndependentAssignment", true );
                        }

                        // The assignment is keyed by the source's own id and points at the target
                        // id, where null clears it. It is marked locked and then written into the
                        // feature by the dataset.
                        var singleRunoffAreaAssignment = new He7SingleRunoffAreaAssignment(
                           element.GetRowValue<string>( source, element.Fields.IDFieldName ) )
                        {
                           InletId = targetId,
                           Locked = true
                        };
                        assignableHeDataset.SaveAssignmentInFeature( singleRunoffAreaAssignment, source );

                        //сброс присоединения на площадку очистки сточных вод 
                        //для ранее присоединённых к ней поверхностей
                        if ( m_sourcesAssignableToStormwaterTreatment.Contains( element.InternalName ) )
                        {
                           // Runs before UpdateCurrent, so the cleared link is stored in the same
                           // row update as the new assignment. The Contains guard keeps
                           // GetStormwaterTreatmentFieldName from throwing ArgumentException.
                           element.SetRowValue( source, GetStormwaterTreatmentFieldName( element ), null );
                        }
                        
                        cursor.UpdateCurrent();
                     }
                  }
               }
               //назначение внешних зон
               else if (element.InternalName == "ExternalAreas")
               {
                  // Writes the target id, or null, into ManholeId for every selected external
                  // area.
                  SetAssingments( element, queryObjetsFilter, "ManholeId", targetId);
               } 
               //назначение боковых притоков
               else if (element.InternalName == "Inlets")
               {
                  // Checks run only when assigning, so a null target clears ManholeConnection
                  // without any query. The target must be a manhole flagged Coupling2D and must
                  // not be flagged Outlet. Otherwise a FogValidationException ends the whole
                  // operation and AssignSourcesToTarget aborts the session.
                  if (targetId != null)
                  {
                     if (!Is2DCouplingManhole(targetId))
                     {
                        throw new FogValidationException( Resources.ASSIGNMENT_OF_INLET_ONLY_TO_COUPLING_MANHOLE );
                     }

                     if (IsOutlet(targetId)) 
                     {
                        throw new FogValidationException(Resources.ASSIGNMENT_OF_INLET_NOT_TO_OUTLET);
                     }
                  }

                  SetAssingments(element, queryObjetsFilter, "ManholeConnection", targetId);
               }
               //назначение площадок очистки сточных вод
               else if ( element.InternalName == "StormwaterTreatment" )
               {
                  // The site's own InletID is written first. Then every surface already linked to
                  // these sites gets the same id as its StormInletID.
                  SetAssingments(element, queryObjetsFilter, "InletID", targetId);
                  UpdatePipeAssignmentOfStormwaterAssignedSiteAreas( element, queryObjetsFilter, targetId );
               }
               //назначение источников поверхностного стока
               else if ( targetElementName == null ||
                         targetElementName == "StormwaterTreatment"   )
               {
                  if ( m_sourcesAssignableToStormwaterTreatment.Contains( element.InternalName ) )
                  {
                     // Catchment rows skip the overlap flag and are only relinked below.
                     if (element.InternalName != "Catchment")
                     {
                        var assignableHeDataset =
                           (IHe7AssignableDataset) m_structure.Catchment.CatchmentModel.CreateRunoffSourceDataset( element );
                        using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( element.ESRIFeatureClass,
                           queryObjetsFilter ) )
                        {
                           foreach ( IFeature source in cursor.Features )
                           {
                              var runoffSourceAssignableDataset = assignableHeDataset as IHe7RunoffSourceAssignmentDataset;
                              if ( runoffSourceAssignableDataset != null && IsNotIndependentlyAssignable( runoffSourceAssignableDataset, source ) )
                              {
                                 //независимые назначения
                                 element.SetRowValue( source,
                                    "IndependentAssignment", true );
                              }
                              cursor.UpdateCurrent();
                           }
                        }
                     }

                     // Links each selected surface to the treatment site, then copies that site's
                     // InletID into StormInletID. For example, target site T1 with InletID P5
                     // gives StormwaterTreatmentID = T1 and StormInletID = P5.
                     SetAssingments(element, queryObjetsFilter, GetStormwaterTreatmentFieldName(element), targetId);

                     string connectionPointOfStormwaterTreatment = GetConnectionPointOfStormwaterTreatment( targetId );
                     string stormInletFieldName = GetStormInletFieldName( element );
                     // string.IsNullOrEmpty maps both a missing site and an empty InletID to null,
                     // so no surface keeps an empty-string inlet.
                     SetAssingments(element, queryObjetsFilter, stormInletFieldName, !string.IsNullOrEmpty(connectionPointOfStormwaterTreatment) ? connectionPointOfStormwaterTreatment : null);
                  }
               }

               // Rebuilds the connection line visualization for all entries in sources after the
               // writes above.
               SynchronizeConnectionVisualization( sources );
            }
         }
     }
      
      /// <summary>
      /// Записывает id цели в заданное поле выбранных объектов
      /// </summary>
      /// <param name="element"></param>
      /// <param name="filter"></param>
      /// <param name="assignmentFieldInternalName"></param>
      /// <param name="targetId"></param>
      private void SetAssingments(IFogElement element,IQueryFilter filter, string assignmentFieldInternalName, string targetId)
      {
         // Writes the same value into the named field of every row the filter matches, where null
         // clears it, storing each row with UpdateCurrent. An empty match changes nothing.
         using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, filter ))
         {
            foreach (IRow row in cursor.Features)
            {
               element.SetRowValue( row, assignmentFieldInternalName, targetId );
                  cursor.UpdateCurrent();
            }
         }
      }

      /// <summary>
      /// Проверяет перекрывается ли заданный источник стока водосборными зонами
      /// </summary>
      /// <param name="sourceDataset"></param>
      /// <param name="source"></param>
      /// <returns></returns>
      private bool IsNotIndependentlyAssignable( IHe7RunoffSourceAssignmentDataset sourceDataset, IFeature source )
      {
         // Non-point sources are tested against the storm catchment indicator.
         if (sourceDataset.Element.InternalName != "PointSource")
         {
            return m_catchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment( sourceDataset, source );
         }

         // A point source whose allowed connection range is Storm is also tested against storm
         // catchments, and any other range uses sanitary catchments. The cast means the feature
         // must implement IFeatureBuffer.
         if (sourceDataset.GetAllowedConnectionsDiapason((IFeatureBuffer)source) == HeSewerType.Storm)
         {
            return m_catchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment( sourceDataset, source );
         }

         return m_sanitaryCatchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment( sourceDataset, source );
      }

      /// <summary>
      /// Builds and runs a separate He7AssignmentVisualizationBuilder for each element, passing the
      /// structure and that element's selected ids as a list.
      /// </summary>
      private void SynchronizeConnectionVisualization( IDictionary<IFogElement, IEnumerable<string>> sources )
      {
         foreach ( var item in sources )
         {
            var visualizationBuilder = new He7AssignmentVisualizationBuilder
            {
               Structure = m_structure,
               Areas = new HeItemsForConnectionLineVisualization(item.Key)
               {
                  Ids = item.Value.ToList()
               }
            };
            visualizationBuilder.Build();
         }
      }

      /// <summary>
      /// Returns the InletID of the first StormwaterTreatment row whose StormwaterTreatmentID
      /// equals the given id, or null when no row matches.
      /// </summary>
      private string GetConnectionPointOfStormwaterTreatment( string stormwaterTreatmentId )
      {
         IFogElement stormwaterTreatmentElement = m_structure[ "StormwaterTreatment" ];
         string result = null;
         string stormwaterQueryObjects = FogQueryConstructor.FieldEquals(
            stormwaterTreatmentElement, "StormwaterTreatmentID", stormwaterTreatmentId );
         IQueryFilter stormwaterQueryObjectsFilter = GdbUtils.CreateQueryFilter( "", stormwaterQueryObjects );
         using ( FOGCursor cursor =
            FOGCursor.MakeSearchCursor( stormwaterTreatmentElement, stormwaterQueryObjectsFilter, true ) )
         {
            if (cursor.GetNext())
            {
               IRow row = cursor.CurrentRow;
               result = stormwaterTreatmentElement.GetRowValue<string>( row, "InletID" );
            }
         }

         return result;
      }

      /// <summary>
      /// Collects the StormwaterTreatmentID of every site the filter matches. Then, for each
      /// element in the treatment list, it finds rows whose treatment field holds one of those ids
      /// and sets their StormInletID to targetPipe. For example, sites T1 and T2 assigned to P7
      /// make every surface linked to T1 or T2 take StormInletID P7, and a null targetPipe clears
      /// them.
      /// </summary>
      private void UpdatePipeAssignmentOfStormwaterAssignedSiteAreas( IFogElement stormwaterTreatmentElement,
         IQueryFilter filter, string targetPipe )
      {
         HashSet<string> stormwaterTreatmentIds = new HashSet<string>();
         using ( FOGCursor cursor = 
            FOGCursor.MakeSearchCursor( stormwaterTreatmentElement, filter, true ) )
         {
            foreach ( IRow row in cursor.Rows )
            {
               string stormwaterTreatmentId = stormwaterTreatmentElement.GetRowValue<string>( row, "StormwaterTreatmentID" );
               stormwaterTreatmentIds.Add( stormwaterTreatmentId );
            }
         }
         // With no matched sites there is no id list to query, so the source tables are left
         // untouched.
         if (!stormwaterTreatmentIds.Any())
         {
            return;
         }

         foreach ( string sourceName in m_sourcesAssignableToStormwaterTreatment )
         {
            IFogElement sourceElement = m_structure[sourceName];
            // IdFieldInList is applied to the treatment link field here, not the ID field, so
            // surfaces are matched by the site they point to.
            string sourceIdQueryObjects = FogQueryConstructor.IdFieldInList( 
               sourceElement, GetStormwaterTreatmentFieldName(sourceElement), stormwaterTreatmentIds);

            IQueryFilter sourceQueryObjectsFilter = GdbUtils.CreateQueryFilter( "", sourceIdQueryObjects );
            string stormInletFieldName = GetStormInletFieldName( sourceElement );

            using (FOGCursor cursor =
               FOGCursor.MakeUpdateCursor(sourceElement.ESRIFeatureClass, sourceQueryObjectsFilter))
            {
               foreach (var row in cursor.Rows.Cast<IRow>())
               {
                  sourceElement.SetRowValue( row, stormInletFieldName, targetPipe );
                  cursor.UpdateCurrent();
               }
            }
         }
      }

      /// <summary>
      /// Throws ArgumentException for elements outside the treatment list. Callers therefore guard
      /// with Contains or iterate over that list.
      /// </summary>
      private string GetStormwaterTreatmentFieldName( IFogElement element )
      {
         if (!m_sourcesAssignableToStormwaterTreatment.Contains(element.InternalName))
            throw new ArgumentException( "element is not assignable to stormwater treatment" );

         return element.InternalName == "Catchment"
            ? "StormwaterTreatmentID"
            : "StormwaterTreatmentID";
      }

      /// <summary>
      /// Returns the field that holds a surface's storm inlet link. Unlike
      /// GetStormwaterTreatmentFieldName, it accepts any element.
      /// </summary>
      private string GetStormInletFieldName( IFogElement element )
      {
         return element.InternalName == "Catchment"
            ? "StormInletID"
            : "StormInletID";
      }

      /// <summary>
      /// Проверяет является ли колодец связкой-2D
      /// </summary>
      private bool Is2DCouplingManhole(string manholeId)
      {
         var  manhole = m_structure["Manhole"];
         var queryObjects = FogQueryConstructor.FieldEquals(manhole, "ManholeID", manholeId);
         var queryFullyEqualIanholeAndIs2D = FogQueryConstructor.FieldIsTrue(manhole, "Coupling2D");
         queryObjects = FogQueryConstructor.And(queryObjects, queryFullyEqualIanholeAndIs2D);
         var queryObjectsFilter = GdbUtils.CreateQueryFilter("", queryObjects);
         // True when at least one manhole has this ManholeID with Coupling2D set. The count query
         // avoids reading rows.
         return manhole.ESRIFeatureClass.FeatureCount(queryObjectsFilter) > 0;
      }

      /// <summary>
      /// Проверяет является ли выпуском
      /// </summary>
      private bool IsOutlet(string manholeId)
      {
         var manhole = m_structure["Manhole"];
         var queryObjects = FogQueryConstructor.FieldEquals(manhole, "ManholeID", manholeId);
         var queryFullyEqualIanholeAndIs2D = FogQueryConstructor.FieldIsTrue(manhole, "Outlet");
         queryObjects = FogQueryConstructor.And(queryObjects, queryFullyEqualIanholeAndIs2D);
         var queryObjectsFilter = GdbUtils.CreateQueryFilter("", queryObjects);
         // Same count query as Is2DCouplingManhole, but on the Outlet flag.
         return manhole.ESRIFeatureClass.FeatureCount(queryObjectsFilter) > 0;
      }
      #endregion
      #region Nested elements

      /// <summary>
      /// Holds the target element's name and the id of the target row. AssignSourcesToTarget treats
      /// a null AssignmentTarget as a request to clear assignments.
      /// </summary>
      public class AssignmentTarget
      {
         public AssignmentTarget( string elementName, string id )
         {
            ElementName = elementName;
            Id = id;
         }

         public string ElementName { get; }
         public string Id { get; }
      }
      #endregion
   }
}
