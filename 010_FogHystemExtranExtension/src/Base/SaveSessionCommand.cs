/*
 * A toolbar button that saves pending edits of the current editor session without showing any UI.
 * It holds one lazily created editor context, which OnCreated tries to build and IsEnabled retries
 * until it exists. The button is enabled only while that context reports changes, and the click
 * simply delegates the save to it.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using Fog.Extension.Impl;
using FOG.Interfaces;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Base
{
    [ComVisible(true)]
    [Guid("87FE1757-AC7C-45F3-9CF2-3AFCB91BD67B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Base.SaveSessionCommand")]
    public sealed class SaveSessionCommand : FogMxCommand
    {
        /// <summary>
        /// Stays null until InitializeEditor finds a non-null Extension; once set, it is reused for
        /// the command's lifetime.
        /// </summary>
        private FogEditorContext m_editorContext;

        #region Constructor + ID

        public SaveSessionCommand()
        {
            ButtonType = FogButtonTypes.Simple;
            BitmapName = "Fog.HystemExtran.Extension.Base.res.SaveSessionCommand.png";
            ResetCaptionMessageTooltip();
            CommandName = "Base_SaveSessionCommand";
        }

        #endregion

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     Resources.SAVE_CHANGES_COMMAND,
                                     Resources.SAVE_CHANGES_TOOLTIP,
                                     Resources.SAVE_CHANGES_COMMAND);
        }

        protected override void OnCreated()
        {
            base.OnCreated();
            InitializeEditor();
        }

        /// <summary>
        /// The null check makes this idempotent, so calling it from both OnCreated and IsEnabled
        /// creates at most one context. If Extension is still null at creation, a later IsEnabled
        /// call fills it in.
        /// </summary>
        private void InitializeEditor()
        {
            if (m_editorContext == null && Extension != null)
                m_editorContext = new FogEditorContext(Context.Editor);
        }

        protected override void OnClicked()
        {
            try
            {
                m_editorContext.SaveWithoutUi();
            }
            catch (Exception e)
            {
                // Any failure during the save is reported through the generic error message
                // instead of escaping into the host.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        protected override bool IsEnabled()
        {
            if (!base.IsEnabled())
            {
                // Clears the checked look whenever the base class disables the button, so it never
                // shows as pressed while unusable.
                CheckedState = false;
                return false;
            }

            InitializeEditor();
            return m_editorContext != null && m_editorContext.HasChanges;
        }
    }
}
