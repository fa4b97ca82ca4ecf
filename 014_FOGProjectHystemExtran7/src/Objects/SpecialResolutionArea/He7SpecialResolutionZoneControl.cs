/*
 * Binds a special resolution zone's ID and three numeric mesh values to input controls. The
 * designer method lays the controls out. The second constructor then ties each control to a field
 * through control strategies and loads the object with Init. The find button looks up zones in the
 * SpecialResolutionZones group by the NAME field. With a null object the ID box and the find
 * button are disabled, while the numeric strategies are still added.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.SpecialResolutionArea
{
    /// <summary>
    /// Control for a special resolution zone: its ID with a find button and the three mesh
    /// resolution values.
    /// </summary>
    public class He7SpecialResolutionZoneControl : FogObjectControl
    {
        /// <summary>
        /// Owns the text and numeric controls created with it and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblZoneId;
        private FOGTextControl txtZoneId;
        private Button btnZoneIdFind;
        private Label lblTargetTriangleArea;
        private FogNumericControl numTargetTriangleArea;
        private Label lblGeneralizationDistance;
        private FogNumericControl numGeneralizationDistance;
        private Label lblInterpolationSpacing;
        private FogNumericControl numInterpolationSpacing;

        public He7SpecialResolutionZoneControl()
        {
            InitializeComponent();
            ControlHelpCode = FogHelpCodes.InfoSpecialResolutionZone;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the controls exist before the strategies
        /// below refer to them.
        /// </summary>
        public He7SpecialResolutionZoneControl(IFogObject fogObject, String groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);

            // The ID box and the find button both use the zone NAME field. The three numeric
            // fields are typed Double.
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SpecialResolutionZones.NAME, FogObjectPropertyType.String, txtZoneId));
            AddControlStrategy(new FogFindControlStrategy(He7StructureConstants.SpecialResolutionZones.NAME, He7ObjectGroupCollection.SpecialResolutionZones, btnZoneIdFind));
            AddControlStrategy(new FogDataControlStrategy(He7SpecialResolutionZoneObjectGroup.PROPERTY_TARGET_TRIANGLE_AREA, FogObjectPropertyType.Double, numTargetTriangleArea));
            AddControlStrategy(new FogDataControlStrategy(He7SpecialResolutionZoneObjectGroup.PROPERTY_GENERALIZATION_DISTANCE, FogObjectPropertyType.Double, numGeneralizationDistance));
            AddControlStrategy(new FogDataControlStrategy(He7SpecialResolutionZoneObjectGroup.PROPERTY_INTERPOLATION_SPACING, FogObjectPropertyType.Double, numInterpolationSpacing));

            // Without an object there is no single ID to edit or look up.
            if (fogObject == null)
            {
                txtZoneId.Enabled = btnZoneIdFind.Enabled = false;
            }
            // Init comes last, once every strategy is registered.
            Init(fogObject);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels sit at x=8 and inputs at x=160, in rows 28 pixels apart (y 8, 36, 64, 92). Tab
        /// order runs ID, find button, then the three numbers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblZoneId = new Label();
            this.txtZoneId = new FOGTextControl(this.components);
            this.btnZoneIdFind = new Button();
            this.lblTargetTriangleArea = new Label();
            this.numTargetTriangleArea = new FogNumericControl(this.components);
            this.lblGeneralizationDistance = new Label();
            this.numGeneralizationDistance = new FogNumericControl(this.components);
            this.lblInterpolationSpacing = new Label();
            this.numInterpolationSpacing = new FogNumericControl(this.components);
            this.SuspendLayout();
            // 
            // lblZoneId
            // 
            this.lblZoneId.AutoSize = true;
            this.lblZoneId.Location = new System.Drawing.Point(8, 11);
            this.lblZoneId.Name = "lblZoneId";
            this.lblZoneId.Text = "ID";
            // 
            // txtZoneId
            // 
            this.txtZoneId.Location = new System.Drawing.Point(160, 8);
            this.txtZoneId.Name = "txtZoneId";
            this.txtZoneId.Size = new System.Drawing.Size(140, 20);
            this.txtZoneId.TabIndex = 0;
            // 
            // btnZoneIdFind
            // 
            this.btnZoneIdFind.Location = new System.Drawing.Point(304, 7);
            this.btnZoneIdFind.Name = "btnZoneIdFind";
            this.btnZoneIdFind.Size = new System.Drawing.Size(22, 22);
            this.btnZoneIdFind.TabIndex = 1;
            // 
            // lblTargetTriangleArea
            // 
            this.lblTargetTriangleArea.AutoSize = true;
            this.lblTargetTriangleArea.Location = new System.Drawing.Point(8, 39);
            this.lblTargetTriangleArea.Name = "lblTargetTriangleArea";
            this.lblTargetTriangleArea.Text = "Target triangle area";
            // 
            // numTargetTriangleArea
            // 
            this.numTargetTriangleArea.Location = new System.Drawing.Point(160, 36);
            this.numTargetTriangleArea.Name = "numTargetTriangleArea";
            this.numTargetTriangleArea.Size = new System.Drawing.Size(140, 20);
            this.numTargetTriangleArea.TabIndex = 2;
            // 
            // lblGeneralizationDistance
            // 
            this.lblGeneralizationDistance.AutoSize = true;
            this.lblGeneralizationDistance.Location = new System.Drawing.Point(8, 67);
            this.lblGeneralizationDistance.Name = "lblGeneralizationDistance";
            this.lblGeneralizationDistance.Text = "Generalization distance";
            // 
            // numGeneralizationDistance
            // 
            this.numGeneralizationDistance.Location = new System.Drawing.Point(160, 64);
            this.numGeneralizationDistance.Name = "numGeneralizationDistance";
            this.numGeneralizationDistance.Size = new System.Drawing.Size(140, 20);
            this.numGeneralizationDistance.TabIndex = 3;
            // 
            // lblInterpolationSpacing
            // 
            this.lblInterpolationSpacing.AutoSize = true;
            this.lblInterpolationSpacing.Location = new System.Drawing.Point(8, 95);
            this.lblInterpolationSpacing.Name = "lblInterpolationSpacing";
            this.lblInterpolationSpacing.Text = "Interpolation spacing";
            // 
            // numInterpolationSpacing
            // 
            this.numInterpolationSpacing.Location = new System.Drawing.Point(160, 92);
            this.numInterpolationSpacing.Name = "numInterpolationSpacing";
            this.numInterpolationSpacing.Size = new System.Drawing.Size(140, 20);
            this.numInterpolationSpacing.TabIndex = 4;
            // 
            // He7SpecialResolutionZoneControl
            // 
            this.Controls.Add(this.lblZoneId);
            this.Controls.Add(this.txtZoneId);
            this.Controls.Add(this.btnZoneIdFind);
            this.Controls.Add(this.lblTargetTriangleArea);
            this.Controls.Add(this.numTargetTriangleArea);
            this.Controls.Add(this.lblGeneralizationDistance);
            this.Controls.Add(this.numGeneralizationDistance);
            this.Controls.Add(this.lblInterpolationSpacing);
            this.Controls.Add(this.numInterpolationSpacing);
            this.Name = "He7SpecialResolutionZoneControl";
            this.Size = new System.Drawing.Size(340, 124);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
