/*
 * Provides a COM-registered command that loads the model shapefile into a group layer through
 * ShapefileLoader. The constructor sets the bitmap, the caption and the command name. OnClicked
 * creates a loader for the current project structure on each click and sends any exception to the
 * generic error dialog. There is no IsEnabled override, so the base class alone decides when the
 * command is available.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("45ce3166-83f5-4ae1-8635-79be689ec51b")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.LoadShapefileCommand")]
    public sealed class LoadShapefileCommand : FogMxCommand
    {
        #region Constructor

        public LoadShapefileCommand()
            : base()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.LoadModelToView.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_LoadShapefileCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.LOAD_SHAPEFILE_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                var loader = new ShapefileLoader(CurrentProjectStructure);
                // The shapefile is loaded into a group layer by the loader created just above.
                loader.LoadModelShapefileToGroupLayer();
            }
            catch (Exception e)
            {
                // Every exception type ends up in the same unknown-error dialog.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        #endregion
    }
}
