/*
 * Defines the longitudinal profile toolbar by listing its items as ProgId strings in display
 * order. BeginGroup calls split the list into four groups: the first holds the three load commands
 * and the last holds the help command. Each string has to equal a command class's ProgId
 * attribute, as the load and options strings here do. Caption is built from a resource string, and
 * Name is a fixed identifier.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;

namespace FOG.Extension.LongitudinalProfile
{
    [ComVisible(true)]
    [Guid("8184DDBF-D0F2-4d50-B20F-FB954906E7CF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId(PROG_ID)]
    public sealed class LongitudinalProfileToolbar : FogApplicationToolbar
    {
        /// <summary>
        /// The ProgId attribute above reads this constant, so the registered ProgId and the
        /// constant cannot differ; GUID only repeats the literal of the Guid attribute.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.LongitudinalProfile.LongitudinalToolbar";
        public const string GUID = "8184DDBF-D0F2-4d50-B20F-FB954906E7CF";

        public LongitudinalProfileToolbar()
        {
            AddItem("FOG.Extension.LongitudinalProfile.LoadToProfileCommand");
            AddItem("FOG.Extension.LongitudinalProfile.LoadToProfileManagerCommand");
            AddItem("FOG.Extension.LongitudinalProfile.LoadProfileManagerCommand");
            BeginGroup();
            AddItem("FOG.Extension.LongitudinalProfile.InsertProfileToLayoutViewCommand");
            AddItem("FOG.Extension.LongitudinalProfile.ConvertProfileLayoutViewToGraphicsCommand");
            AddItem("FOG.Extension.LongitudinalProfile.LongitudinalProfileBatchPrinterCommand");
            BeginGroup();
            AddItem("FOG.Extension.LongitudinalProfile.ZoomToProfileCommand");
            AddItem("FOG.Extension.LongitudinalProfile.CloseProfileCommand");
            AddItem("FOG.Extension.LongitudinalProfile.OptionProfileCommand");
            BeginGroup();
            AddItem("FOG.Extension.Help.LongitudinalProfileHelpCommand");
        }

        public override string Caption
        {
            get { return MakeFullToolbarCaption(Properties.Resources.LONGITUDINAL_PROFILE_TOOLBAR); }
        }

        public override string Name
        {
            get { return "LongitudinalProfile"; }
        }
    }
}
