/*
 * Adjusts model levels by building one command per operation from the project structure, the
 * application context and the caller's options, running it with the caption and returning its
 * result. Pipe levels are adjusted with the pipe command defined alongside, and manhole levels
 * with a matching manhole command; a further method adjusts manhole surface level to ground level.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Project.Network.AdjustLevel;
using Evdania.Extran.Data.DataObjectsEnums;

namespace FOG.Project.HystemExtran7.Network.AdjustLevel
{
    internal class He7LevelAdjuster : FogLevelAdjuster, IHe7AdjustLevels
    {
        public He7LevelAdjuster(IBelnoTra extension)
            : base(extension)
        {

        }


        public ICommandResult AdjustManholeSurfaceLevelToGroundLevel(string caption, AssignmentMode mode)
        {
            return new AdjustManholeSurfaceLevelToGroundLevelCommand(Project.Structure, m_appContext, mode).Perform(caption);
        }



        /// <summary>
        /// Passes the lower-only option through to the pipe command, which applies it to each pipe
        /// end separately.
        /// </summary>
        public override ICommandResult AdjustPipeLevelsToManholeLevels(string caption, AssignmentMode mode, bool onlyWherePipeInvertIsLower)
        {
            return new He7AdjustPipeLevelsToManholeLevelsCommand(Project.Structure, m_appContext, mode, onlyWherePipeInvertIsLower).Perform(caption);
            
        }

        /// <summary>
        /// Both manhole options are handed unchanged to the manhole command.
        /// </summary>
        public override ICommandResult AdjustManholeLevelsToPipeLevels(string caption, AssignmentMode mode, bool onlyManholesWithoutStructure, bool onlyWhereManholeInvertIsHigher)
        {
            return new He7AdjustManholeLevelsToPipeLevelsCommand(Project.Structure, m_appContext, mode, onlyManholesWithoutStructure, onlyWhereManholeInvertIsHigher).Perform(caption);
        }

    }
}
