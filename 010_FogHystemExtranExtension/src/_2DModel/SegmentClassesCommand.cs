/*
 * Provides a COM-registered command that opens the parameter set manager filtered to the
 * "SegmentClass" element, so segment classes can be edited. The constructor sets the shared table
 * bitmap, the caption and the command name. OnClicked gets the application window handle through
 * an ApplicationContext and shows the manager with the filter, following the same steps as
 * GroundClassesCommand. Without an IsEnabled override, the base class decides availability.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("d20e1079-2e54-439e-b05e-69a48aaada31")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.SegmentClassesCommand")]
    public sealed class SegmentClassesCommand : FogMxCommand
    {
        #region Constructor

        public SegmentClassesCommand()
            : base()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.Table.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_SegmentClassesCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.SEGMENT_CLASSES_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                IFogStructure structure = CurrentProject.Structure;
                // The context is built only to read ApplicationWnd for the Show call.
                ApplicationContext appContext = new ApplicationContext(structure.Application);

                // The filter targets "SegmentClass" and sets no Id.
                var filter = new FogItemEditorFilter
                {
                    ElementName = "SegmentClass",
                    Id = null
                };

                // The manager is shown with the application window handle and the filter.
                structure.ParameterSetManager.Show(appContext.ApplicationWnd, filter);
            }
            catch (Exception e)
            {
                // Any exception while opening it is reported as an unknown error.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        #endregion
    }
}
