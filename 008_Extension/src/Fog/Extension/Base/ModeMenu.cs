/*
 * Declares a COM-visible menu that lists three mode commands by ProgID. It has a localized caption
 * and the fixed name menu_ModeSelect.
 */
using System;

using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.ModeMenu")]
    [System.Runtime.InteropServices.Guid(GUID)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ModeMenu : FogMenu
    {
        /// <summary>
        /// The Guid attribute on the class reads this constant, so the registered COM identity and
        /// this value cannot drift apart.
        /// </summary>
        public const String GUID = "0aba3f10-21bb-4bba-b5c1-b08601768125";
        public const String PROG_ID = "FOG.Extension.Base.ModeMenu";

        public ModeMenu()
        {
            // Items are referenced by ProgID strings, so each must match the ProgId attribute of
            // the command it names.
            this.AddItem("FOG.Extension.Base.NetworkCommand");
            this.AddItem("FOG.Extension.Base.CatchmentCommand");
            this.AddItem("FOG.Extension.Base.ComputationCommand");
        }

        public override string Caption { get { return Resources.MODE_MENU; } }

        public override string Name { get { return "menu_ModeSelect"; } }
    }
}
