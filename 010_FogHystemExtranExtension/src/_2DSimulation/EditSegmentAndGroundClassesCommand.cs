/*
 * Adds a COM-visible command that opens an editor form for segment and ground classes, owned by
 * the host application's window. Unlike the other commands, it works from CurrentProject rather
 * than CurrentProjectStructure and passes the whole project to the form.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing;

namespace Fog.HystemExtran.Extension._2DSimulation
{
    [Guid("cdf62775-05d6-41ca-9aed-a0a28fefe90b")]
    [ProgId("Fog.HystemExtran.Extension._2DSimulation.EditSegmentAndGroundClassesCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class EditSegmentAndGroundClassesCommand : FogMxCommand
    {
        #region Constructors

        public EditSegmentAndGroundClassesCommand()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DSimulation.res.EditTable.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Simulation_EditSegmentAndGroundClassesCommand";
        }

        #endregion

        #region Properties

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        #endregion

        #region Methods

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.EDIT_SEGMENT_AND_GROUND_CLASSES_COMMAND);
        }

        /// <summary>
        /// The ApplicationContext is built only to obtain ApplicationWnd, which is passed to Show
        /// as the form's owner window. The try block covers building the context, creating the form
        /// and showing it, so a failure in any of these steps reaches the unknown-error display.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                var applicationContext = new ApplicationContext(CurrentProject.Structure.Application);
                var segmentAndGroundclassEditorForm = new SegmentAndGroundclassEditorForm(CurrentProject);
                segmentAndGroundclassEditorForm.Show(applicationContext.ApplicationWnd);
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }

        #endregion
    }
}
