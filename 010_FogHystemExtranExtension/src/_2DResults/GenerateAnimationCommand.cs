/*
 * Adds a COM-visible command that builds a movie from previously exported images by calling
 * MakeMovieFromImages on a new ShapefileLoader for the current project structure. It uses the same
 * bitmap resource as the command that exports the images.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;

namespace Fog.HystemExtran.Extension._2DResults
{
    [Guid("9c5a3aa7-f403-40c5-8695-8143ddc3a152")]
    [ProgId("Fog.HystemExtran.Extension._2DResults.GenerateAnimationCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class GenerateAnimationCommand : FogMxCommand
    {
        #region Constructors

        public GenerateAnimationCommand()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DResults.res.CreateAnimation.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Results_GenerateAnimationCommand";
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
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.GENERATE_MOVIE_COMMAND);
        }

        /// <summary>
        /// This method has only a general Exception clause. Every failure, a FogValidationException
        /// included, therefore goes whole to the unknown-error display rather than showing as a
        /// warning.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new ShapefileLoader(CurrentProjectStructure).MakeMovieFromImages();
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }

        #endregion
    }
}
