/*
 * Flags pipes whose bottom lies below the manhole bottom. Init points the shared pipe-to-manhole
 * level check at the manhole's "BottomLevel" field and its warning text.
 */
#region Using Directives

using System;

using ESRI.ArcGIS.Carto;
using FOG.Common.ArcGisSystem;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Validation;

using HEInterfaces;

#endregion

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    internal sealed class HEValidatorPipeBottomBelowManholeBottom : HeValidatorPipeLevelWithManhole
    {
        #region Constructors

        public HEValidatorPipeBottomBelowManholeBottom( IFogProject project )
            : base( project )
        {
        }

        #endregion

        protected override void Init()
        {
            base.Init();
            m_manholeLevelField = "BottomLevel";
            m_errorMessage = Properties.Resources.WARNING_PIPE_LEVEL_BELOW_MANHOLE;
        }

        protected override bool ValidateLevels(double manholeLevel, double pipeLevel)
        {
            // A pipe passes when its level is at or above the manhole level after both are
            // rounded. With a precision of 2, pipe 9.996 and manhole 10.004 both become 10.00 and
            // pass.
            return Math.Round( pipeLevel, m_networkPrecision ) >= Math.Round( manholeLevel, m_networkPrecision );
        }
    }
}
