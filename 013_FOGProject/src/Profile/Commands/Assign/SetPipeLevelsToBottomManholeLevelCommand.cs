using System;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Profile.Commands.Assign
{
    /// <summary>
    /// Sets the start of each pipe to the invert of its upper manhole and its end to the invert of
    /// its lower manhole (manholes i and i+1 along the profile).
    /// </summary>
    public class SetPipeLevelsToBottomManholeLevelCommand : AssignInProfileCommand
    {
        private readonly bool m_onlyWherePipeInvertIsLower;

        /// <summary>
        /// With onlyWherePipeInvertIsLower a pipe level is only raised to the manhole invert or
        /// filled when empty.
        /// </summary>
        public SetPipeLevelsToBottomManholeLevelCommand(ProjectTypes engineType, int precision, AssignmentMode mode, bool onlyWherePipeInvertIsLower)
            : base(engineType, precision, mode)
        {
            Name = "SetPipeLevelsToBottomManholeLevel";
            m_onlyWherePipeInvertIsLower = onlyWherePipeInvertIsLower;
        }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result = new FogCommandResult { CommandName = Name };
            IManholeArray manholes = profileDataset.Manholes;
            IPipeArray pipes = profileDataset.Pipes;
            bool isSelectedAll = !pipes.IsSelected;
            try
            {
                for (int i = 0; i < pipes.Count; i++)
                {
                    IPipeObject pipe = pipes[i];
                    if (!isSelectedAll && !pipe.IsSelected)
                    {
                        continue;
                    }

                    if (i < manholes.Count)
                    {
                        double? fromLevel = m_profileEditor.GetBottomLevelManhole(manholes[i]);
                        if (fromLevel.HasValue && CanChange(m_profileEditor.GetFromLevelPipe(pipe), m_profileEditor.GetFromLevelMeasuredPipe(pipe), fromLevel.Value))
                        {
                            m_profileEditor.ChangeFromLevelPipe(pipe, fromLevel.Value);
                        }
                    }

                    if (i + 1 < manholes.Count)
                    {
                        double? toLevel = m_profileEditor.GetBottomLevelManhole(manholes[i + 1]);
                        if (toLevel.HasValue && CanChange(m_profileEditor.GetToLevelPipe(pipe), m_profileEditor.GetToLevelMeasuredPipe(pipe), toLevel.Value))
                        {
                            m_profileEditor.ChangeToLevelPipe(pipe, toLevel.Value);
                        }
                    }
                }
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.AddIfNotReported(Resources.ERROR_COMMAND_PIPES_TO_BOTTOM_MANHOLE + ": " + ex.Message, true);
            }

            return result;
        }

        /// <summary>
        /// A level is changed when it is empty or the mode allows replacing it, when it isn't
        /// measured or all values may change, and, if asked, only when it lies below the invert.
        /// </summary>
        private bool CanChange(double? pipeLevel, bool isMeasured, double manholeBottomLevel)
        {
            if (pipeLevel.HasValue && AssignmentMode == AssignmentMode.AssignOnlyToMissingValues)
            {
                return false;
            }
            if (isMeasured && AssignmentMode != AssignmentMode.UpdateAllValues)
            {
                return false;
            }
            return !m_onlyWherePipeInvertIsLower || !pipeLevel.HasValue || pipeLevel.Value < manholeBottomLevel;
        }
    }
}
