/*
 * Adds a COM-visible command that exports images for a movie from the current project structure.
 * Each click creates a new ShapefileLoader and calls its export method. Validation failures are
 * shown as warnings, and any other exception goes to the unknown-error display. The constructor
 * sets the bitmap resource, the caption and the command name.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;

namespace Fog.HystemExtran.Extension._2DResults
{
    /// <summary>
    /// The Guid and ProgId identify this class to COM, so changing either of them makes it register
    /// as a different COM class.
    /// </summary>
    [Guid("e0eda4de-21c8-43f1-aa4b-f5fffd258658")]
    [ProgId("Fog.HystemExtran.Extension._2DResults.ExportMovieCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class ExportMovieCommand : FogMxCommand
    {
        #region Constructors

        public ExportMovieCommand()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DResults.res.CreateAnimation.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Results_ExportMovieCommand";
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
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.EXPORT_IMAGES_FOR_MOVIE_COMMAND);
        }

        /// <summary>
        /// The FogValidationException clause shows only the exception's message as a warning. It
        /// must stay above the general Exception clause, because C# rejects a catch that an
        /// earlier, broader catch already covers.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new ShapefileLoader(CurrentProjectStructure).ExportImagesForMovie();
            }
            catch (FogValidationException exception)
            {
                Context.ShowWarningMessage(exception.Message);
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }

        #endregion
    }
}
