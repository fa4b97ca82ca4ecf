using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Extension.Base;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Extension.TimeManagement {
    /// <summary>
    /// This ArcMap Commandbar displays the "TimeToolbar" on the document.
    /// It consist all time management items which are buttons and textbox
    /// </summary>
    [Guid("95103F7B-C528-4c8c-8402-2781581C1FAB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.TimeManagement.TimeManagementToolbar")]
    [ComVisible(true)]
    public sealed class TimeManagementToolbar : FogApplicationToolbar {

        public const string PROG_ID = "FOG.Extension.TimeManagement.TimeManagementToolbar";
        /// <summary>
        /// Must stay equal to the Guid attribute on this class.
        /// </summary>
        public const string GUID = "95103F7B-C528-4c8c-8402-2781581C1FAB";

        #region ICommandBar Members

        /// <summary>
        /// Return the name of the toolbar
        /// </summary>
        public override string Caption {
            get { return MakeFullToolbarCaption(Extension.Properties.Resources.TIME_MANAGEMENT_TOOLBAR); }
        }

        /// <summary>
        /// Return an unique name of the toolbar
        /// </summary>
        public override string Name {
            // Fixed identifier, kept separate from the localized Caption, so it does not change
            // with the language.
            get { return "TimeManagementToolbar"; }
        }

        #endregion

        /// <summary>
        /// Items appear in the order they are added: first, previous, current-time box, next, last,
        /// then separate groups for step management, playback, and settings.
        /// </summary>
        public TimeManagementToolbar()
            : base() {
            AddItem(FirstTimeStepCommand.PROG_ID);
            AddItem(PreviousTimeStepCommand.PROG_ID);
            // Items given as literal ProgId strings must match the ProgIds registered for those
            // items, or they will not appear on the toolbar.
            AddItem("FOG.Extension.TimeManagement.CurrentTimeTextBox");
            AddItem(NextTimeStepCommand.PROG_ID);
            AddItem(LastTimeStepCommand.PROG_ID);
            // BeginGroup places a separator before the item added next.
            BeginGroup();
            AddItem("FOG.Extension.TimeManagement.TimeStepManagementCommand");
            BeginGroup();
            AddItem("FOG.Extension.TimeManagement.RunTimeDemonstrationCommand");
            AddItem("FOG.Extension.TimeManagement.PauseTimeDemonstrationCommand");
            AddItem("FOG.Extension.TimeManagement.StopTimeDemonstrationCommand");
            BeginGroup();
            AddItem("FOG.Extension.TimeManagement.TimeManagementSettingsCommand");
        }
    }
}
