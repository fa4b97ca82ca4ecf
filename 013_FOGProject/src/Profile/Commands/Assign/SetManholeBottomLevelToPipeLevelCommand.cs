/*
 * Sets each chosen manhole's bottom level to the lower of the pipe levels meeting it: the end of
 * pipes[i - 1] and the start of pipes[i]. Missing pipe levels are held as double.MaxValue, so
 * Math.Min picks whichever side is known. A manhole with neither side known is left unchanged. Two
 * constructor flags can skip structure manholes and restrict changes to lowering a known bottom
 * level.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Profile.Interpolators;
using System.Linq;
using FOG.Common.Properties;

namespace FOG.Project.Profile.Commands.Assign
{
    public class SetManholeBottomLevelToPipeLevelCommand : AssignInProfileCommand
    {
        /// <summary>
        /// When true, manholes whose IsStructure is set are skipped.
        /// </summary>
        private readonly bool m_onlyForManholesWithoutStructure;
        /// <summary>
        /// When true, a known bottom level is only ever lowered, never raised.
        /// </summary>
        private readonly bool m_onlyWhereManholeInvertHigher;
        public SetManholeBottomLevelToPipeLevelCommand(ProjectTypes engineType, int precision, AssignmentMode mode, bool onlyForManholesWithoutStructure, bool onlyWhereManholeInvertHigher)
            : base(engineType, precision, mode)
        {
            Name = "SetManholeBottomLevelToPipeLevel";
            m_onlyForManholesWithoutStructure = onlyForManholesWithoutStructure;
            m_onlyWhereManholeInvertHigher = onlyWhereManholeInvertHigher;
        }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result = new FogCommandResult { CommandName = Name };
            IManholeArray manholes = profileDataset.Manholes;
            IPipeArray pipes = profileDataset.Pipes;
            bool isSelectedAll = !manholes.IsSelected;
            try
            {
                for (int i = 0; i < manholes.Count; i++)
                {
                    IManholeObject manhole = manholes[i];
                    if ((isSelectedAll || manhole.IsSelected))
                    {
                        // ==> Данные меняем только если значения нижних отметок по данным профиля не вычислены, 
                           // меняем только в разрешенных режимах
                        if (m_profileEditor.GetBottomLevelManhole(manhole) == null || AssignmentMode != AssignmentMode.AssignOnlyToMissingValues)
                        {
                            if (!m_profileEditor.GetBottomLevelMeasuredManhole(manhole) || AssignmentMode == AssignmentMode.UpdateAllValues)
                            {
                                if (!m_onlyForManholesWithoutStructure || !manhole.IsStructure)
                                {
                                    double topPipeLevel1 = double.MaxValue;
                                    double topPipeLevel2 = double.MaxValue;
                                    // The first manhole has no incoming pipe, so only the outgoing
                                    // side is checked.
                                    if (i > 0 )
                                    {
                                        if (m_profileEditor.GetToLevelPipe(pipes[i - 1]) != null)
                                            topPipeLevel1 = m_profileEditor.GetToLevelPipe(pipes[i - 1]) ?? double.MaxValue;
                                    }
                                    // With one pipe fewer than manholes, the last manhole's index
                                    // equals pipes.Count, so it has no outgoing pipe.
                                    if (i < (pipes.Count))
                                    {
                                        if (m_profileEditor.GetFromLevelPipe(pipes[i]) != null)
                                            topPipeLevel2 = m_profileEditor.GetFromLevelPipe(pipes[i]) ?? double.MaxValue;
                                    }

                                    // For example, an incoming end of 98.40 and an outgoing start
                                    // of 98.35 give 98.35; if only one side is known, that value
                                    // wins.
                                    double botLevel = Math.Min(topPipeLevel1, topPipeLevel2);
                                    // When both sides are missing, the sentinel remains and
                                    // nothing is written.
                                    if(botLevel != double.MaxValue)
                                    {
                                        if (m_onlyWhereManholeInvertHigher)
                                        {
                                            // A missing bottom level, or one above botLevel, is
                                            // replaced: 98.50 becomes 98.35, while 98.20 stays.
                                            if (manhole.BottomLevel == null || manhole.BottomLevel > botLevel) {
                                                m_profileEditor.ChangeBottomLevelManhole(manhole, botLevel);
                                            }
                                        }
                                        else {
                                            m_profileEditor.ChangeBottomLevelManhole(manhole, botLevel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached only if the whole loop ran without an exception.
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.AddIfNotReported(Resources.ERROR_COMMAND_BOTTOM_MANHOLE_TO_PIPES + ": " + ex.Message, true);
            }

            return result;
        }

    }
}
