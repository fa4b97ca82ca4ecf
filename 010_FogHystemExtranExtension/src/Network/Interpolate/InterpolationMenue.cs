/*
 * Assembles the interpolation menu from the five level commands, with its caption taken from a
 * resource string.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Microsoft.Win32;
using Fog.Extension.Network.Interpolate;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Network.Interpolate
{

    [ComVisible(true)]
    [Guid("445a3965-8ae2-417f-88f8-6656df24872b")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Interpolate.InterpolationMenue")]
    public class InterpolationMenue : FogMenu
    {
        public InterpolationMenue()
        {
            // Inside this namespace the unqualified names resolve to the subclasses declared here,
            // which take precedence over the same names imported from
            // Fog.Extension.Network.Interpolate. Items appear in this order.
            AddItem(typeof(LowestLevelOfManholesCommand));
            AddItem(typeof(PipeInvertLevelCommand));
            AddItem(typeof(TopLevelOfManholesCommand));
            AddItem(typeof(PipeTopLevelCommand));
            AddItem(typeof(SetSlopeCommand));
        }

        /// <summary>
        /// The caption is the INTERPOLATE_TOOLBAR_CAPTION resource, used as is without a
        /// full-caption helper.
        /// </summary>
        public override string Caption { get { return Resources.INTERPOLATE_TOOLBAR_CAPTION; } }
        public override string Name { get { return "InterpolationMenue"; } }

    }
}
