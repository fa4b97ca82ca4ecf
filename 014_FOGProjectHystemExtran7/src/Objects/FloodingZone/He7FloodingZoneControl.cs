/*
 * Edits a flooding zone's ID and opens the result viewer for that zone. The constructor first
 * chooses the starting entry of the result combo box, then binds the ID text box and the find
 * button to the object's "FloodingZoneID" property, and finally calls Init with the object.
 * Clicking the results button hands the current object's ID and the chosen result id to
 * FloodingZoneResultViewingWorkflow, and shows any exception as a message instead of letting it
 * escape the click handler.
 */
using System;
using System.IO;
using System.Windows.Forms;
#region He7
using FOG.Project.HystemExtran7.CommonControls;
using FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams.FloodingZoneResultViewing;
using FOG.Project.HystemExtran7.Project;
#endregion
#region FOG
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Common.Controls;
#endregion
#region Ters
using ESRI.ArcGIS.Geodatabase;
#endregion

namespace FOG.Project.HystemExtran7.Objects.FloodingZone
{
    public partial class He7FloodingZoneControl : FogObjectControl
    {
        /// <summary>
        /// Static, so every instance of this control in the process reads the same value.
        /// </summary>
        private static string previouslySelectedResult = "";
        public He7FloodingZoneControl()
            : base()
        {
            InitializeComponent();
            this.ControlHelpCode = FogHelpCodes.InfoFloodingZone;
        }

        public He7FloodingZoneControl( IFogObject fogObject, String groupName, IFogObjectGroupFactory objectGroupFactory )
            : this()
        {
            // For a stored name "Run1", this checks the folder "<2D workspace>/Run1.result";
            // Directory.Exists looks for a directory there, not a file.
            var resultpath = System.IO.Path.Combine( fogObject.Project.GetWorkspace2D(), previouslySelectedResult + ".result" );

            // The stored name is passed on only when its result folder exists; otherwise the combo
            // box is initialized with null.
            if ( Directory.Exists( resultpath ) )
            {
                cmbResult.Initialize( fogObject.Project, previouslySelectedResult );
            }
            else
            {
                cmbResult.Initialize( fogObject.Project, null );
            }

#region Connect Controls with DataSource

            this.InitializeControlBindingToElement( objectGroupFactory, groupName );

            // Both strategies target "FloodingZoneID": one keeps the text box in step with the
            // value, the other runs a lookup in "FloodingZones" from the button.
            this.AddControlStrategy( new FogDataControlStrategy( "FloodingZoneID", FogObjectPropertyType.String, this.txtFloodingZoneID ) );
            this.AddControlStrategy( new FogFindControlStrategy( "FloodingZoneID", "FloodingZones", this.btnFloodingZoneIDFind ) );

#endregion

            if( fogObject == null )
            {
                // Without an object, both ID controls are disabled, but Init still runs with the
                // null object.
                this.txtFloodingZoneID.Enabled = this.btnFloodingZoneIDFind.Enabled = false;
            }
            this.Init( fogObject );
        }

        private void btnShowResults_Click( object sender, EventArgs e )
        {
            try
            {
                var floodingZoneId = m_object.ID;
                var ResultViewingWorkfrlow = new FloodingZoneResultViewingWorkflow( m_object.Structure );
                ResultViewingWorkfrlow.ShowResultsForFloodingZone( floodingZoneId, cmbResult.SelectedId );

            }
            catch( FogValidationException ex )
            {
                CommonUtils.ShowWarningMessage( this, ex.Message );
            }
            catch( Exception ex )
            {
                CommonUtils.ShowUnknownErrorMessage( this, ex );
            }
        }
    }
}
