/*
 * Lets a He7 group filter decide which objects and layers a group-editing dialog works on. The
 * nested strategy wraps the dialog's layer combo box, builds a He7GroupFilterStrategy around
 * GroupFilterControl, and reruns the base selection and filter handling whenever the selected
 * group changes. The "All" and "Selection" group types need no queries: "All" admits every object,
 * and "Selection" uses each object's IsFromSelection flag or the base feature count. Any other
 * group is resolved through He7GroupQueryHelper, either as cached ID sets per layer or as query
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
#region He7
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
#endregion
#region Fog
using FOG.Interfaces;
using FOG.Project.Objects.GroupEditing;
#endregion
#region Arcgis
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
#endregion

namespace FOG.Project.HystemExtran7.Objects.GroupEditing
{
    internal sealed class He7GroupEditingDialogStrategy : FogGroupEditingDialogStrategy
    {
        /// <summary>
        /// Must be set before GetEditableLayersControlStrategy runs, because the nested constructor
        /// reads it and subscribes to its event.
        /// </summary>
        public He7GroupFilterControl GroupFilterControl { get; set; }

        public He7GroupEditingDialogStrategy( IFogProject project, bool showSelectionOnly )
            : base( project, showSelectionOnly )
        {
        }

        protected override BaseEditableLayersControlStrategy GetEditableLayersControlStrategy()
        {
            return new He7EditableLayersControlStrategy( this.LayerComboBox, m_project.Structure, this.GroupFilterControl );
        }

        private class He7EditableLayersControlStrategy : BaseEditableLayersControlStrategy
        {
            private He7GroupFilterControl m_groupFilterControl;

            private readonly He7GroupFilterStrategy m_groupFilterStrategy;

            private readonly IFogStructure m_structure;

            /// <summary>
            /// Keyed by element internal name, holding ID-field values of objects in the selected
            /// group; left null for "All" and "Selection".
            /// </summary>
            private Dictionary<string, HashSet<string>> m_includedObjectNames;

            public He7EditableLayersControlStrategy( ComboBox combobox, IFogStructure structure, He7GroupFilterControl groupFilterControl )
                : base( combobox )
            {
                this.m_groupFilterControl = groupFilterControl;

                this.m_groupFilterStrategy = new He7GroupFilterStrategy( structure )
                {
                    Combobox = this.m_groupFilterControl
                };
                this.m_groupFilterStrategy.Initialize();

                this.m_structure = structure;

                // Any group change sends the dialog back through the base selection/filter
                // refresh.
                this.m_groupFilterControl.SelectedGroupChanged += base.OnSelectionOrFilterChanged;
            }

            public override void UpdateIncludedObjects()
            {
                // Cleared first, so a switch to "All" or "Selection" drops the IDs cached for an
                // earlier group.
                this.m_includedObjectNames = null;

                if( this.m_groupFilterStrategy.SelectedGroup.Type == EGroupFilterType.All || m_groupFilterStrategy.SelectedGroup.Type == EGroupFilterType.Selection )
                {
                    return;
                }

                this.m_includedObjectNames = new Dictionary<string, HashSet<string>>();
                // One ID set is built for each group name, with dependent elements included.
                foreach( var groupName in this.GroupNames  )
                {
                    var element = m_structure[groupName];
                    this.m_includedObjectNames[groupName] = He7GroupQueryHelper.GetGroupItems( element, this.m_groupFilterStrategy.SelectedGroup, includeDependentElements: true );
                }
            }

            public override bool IsIncludedObject( IFogGroupEditedObject editedObject )
            {
                if( this.m_groupFilterStrategy.SelectedGroup.Type == EGroupFilterType.All )
                {
                    return true;
                }

                if( this.m_groupFilterStrategy.SelectedGroup.Type == EGroupFilterType.Selection )
                {
                    return editedObject.Parameters.IsFromSelection;
                }

                var dataLayerSet = editedObject.Element;

                // Depends on UpdateIncludedObjects having run for the current group; layers absent
                // from the cache are treated as excluded.
                if( !this.m_includedObjectNames.ContainsKey( dataLayerSet.InternalName ) )
                {
                    return false;
                }
         
                var includedFids = m_includedObjectNames[dataLayerSet.InternalName];
                // The ID is read as a string so it can be compared with the cached string sets.
                var fid = editedObject.GetValue<string>( dataLayerSet.Fields.IDFieldName );

                return includedFids.Contains( fid );
            }

            public override IQueryFilter Filter
            {
                get 
                {
                    // With no layer chosen in the combo box, no query filter is produced.
                    if( this.SelectedGroupName == null )
                    {
                        return null;
                    }

                    var element = this.m_structure[this.SelectedGroupName];
                    var selectedGroup = this.m_groupFilterStrategy.SelectedGroup;

                    if( selectedGroup.Type == EGroupFilterType.All || selectedGroup.Type == EGroupFilterType.Selection )
                    {
                        return null;
                    }

                    return He7GroupQueryHelper.MakeGroupQueryFilter( element, selectedGroup, true, string.Empty );
                }
            }
            
            public override bool ShowSelectionOnly
            {
                get
                {
                    // Reports true only while the "Selection" group is active; the setter forwards
                    // the flag to SetToSelection.
                    return this.m_groupFilterStrategy.SelectedGroup.Type == EGroupFilterType.Selection;
                }

                set
                {
                    this.m_groupFilterStrategy.SetToSelection( value );
                }
            }

            protected override bool FilterComboboxList
            {
                // The combo box list is filtered for every group type except "All".
                get { return this.m_groupFilterStrategy.SelectedGroup.Type != EGroupFilterType.All; }
            }

            protected override int GetSelectedFeatureCountForElement( IFogElement element )
            {
                var type = this.m_groupFilterStrategy.SelectedGroup.Type;

                if( type == EGroupFilterType.All || type == EGroupFilterType.Selection )
                {
                    return base.GetSelectedFeatureCountForElement( element );
                }

                // Only the element's ID field is requested, since the query below only counts
                // rows.
                var subFields = FogQueryConstructor.MakeFieldsList( element, true, false, new[] { element.Fields.IDFieldName } );

                var filter = He7GroupQueryHelper.MakeGroupQueryFilter( element, m_groupFilterStrategy.SelectedGroup, true, subFields );

                // The count is the number of rows in the element's table that match the group
                // filter.
                return element.ESRITable.RowCount( filter );
            }
        }
    }
}
