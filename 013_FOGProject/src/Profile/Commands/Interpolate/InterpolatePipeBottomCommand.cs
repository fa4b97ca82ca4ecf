using System;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Profile.Interpolators;
using System.Linq;

namespace FOG.Project.Profile.Commands.Interpolate
{
    /// <summary>
    /// Interpolates pipe invert levels along the profile between known points and writes them into
    /// the selected pipes, at both the start (FixUpX) and end (FixUpNextX) of each pipe.
    /// </summary>
    public class InterpolatePipeBottomCommand : InterpolateInProfileCommand
    {
        public InterpolatePipeBottomCommand(ProjectTypes engineType, int precision, InterpolationMode mode)
            : base(engineType, precision, mode)
        {
            Name = "CommandInterpolateBottomPipe";
        }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result = new FogCommandResult { CommandName = Name };
            InterruptedLineInterpolator bottomPipeInterpolator = GetBottomPipeInterpolator(profileDataset);
            IPipeArray pipes = profileDataset.Pipes;
            // When nothing is selected the whole profile is processed, so "no selection" means
            // "all pipes".
            bool isSelectedAll = !pipes.IsSelected;
            try
            {
                for (int i = 0; i < pipes.Count; i++)
                {
                    IPipeObject pipe = pipes[i];
                    if ((isSelectedAll || pipe.IsSelected))
                    {
                        // Levels are interpolated only where none is known yet, or as the mode allows.
                        if ((!m_profileEditor.GetFromLevelPipe(pipe).HasValue || (InterpolationMode == InterpolationMode.NotMeasuredFromMeasured && !m_profileEditor.GetFromLevelMeasuredPipe(pipe)) || InterpolationMode == InterpolationMode.BetweenFirstAndLastValue))
                        {
                            // The interpolator is built once before the loop from the levels as
                            // they stood, so values written in this loop never feed back into
                            // later pipes.
                            double interpolateFromLevel = bottomPipeInterpolator.Get(pipe.FixUpX);
                            m_profileEditor.ChangeFromLevelPipe(pipe, interpolateFromLevel);
                        }

                        // Levels are interpolated only where none is known yet, or as the mode allows.
                        if ((!m_profileEditor.GetToLevelPipe(pipe).HasValue || (InterpolationMode == InterpolationMode.NotMeasuredFromMeasured && !m_profileEditor.GetToLevelMeasuredPipe(pipe)) || InterpolationMode == InterpolationMode.BetweenFirstAndLastValue))
                        {
                            double interpolateToLevel = bottomPipeInterpolator.Get(pipe.FixUpNextX);
                            m_profileEditor.ChangeToLevelPipe(pipe, interpolateToLevel);
                        }
                    }

                }
                // Success is set only if every pipe was processed; any exception leaves it false
                // and reports the message instead.
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.AddIfNotReported(Resources.ERROR_COMMAND_INTERPOLATE_BOTTOM_PIPE + ": " + ex.Message, true);
            }

            return result;
        }

        /// <summary>
        /// Collects the known invert points the interpolation runs through. In BetweenFirstAndLastValue mode only
        /// the first and last pipe of the selection (or profile) are used, so every pipe in between
        /// is set on a straight line between those two ends.
        /// </summary>
        private InterruptedLineInterpolator GetBottomPipeInterpolator(ILongitudinalProfileDataset profileDataset)
        {
            InterruptedLineInterpolator interpolator = new InterruptedLineInterpolator();
            IPipeArray pipes = profileDataset.Pipes;
            try
            {
                bool isSelectedAll = !profileDataset.Pipes.IsSelected;

                
                interpolator.Clear();
                if(InterpolationMode == InterpolationMode.BetweenFirstAndLastValue)
                {
                    IPipeObject pipeFrom = isSelectedAll ? pipes.FirstOrDefault() : pipes.FirstOrDefault(m => m.IsSelected);
                    IPipeObject pipeTo = isSelectedAll ? pipes.LastOrDefault() : pipes.LastOrDefault(m => m.IsSelected);
                    // Needs two different pipes; a single pipe or an empty profile leaves the
                    // interpolator empty.
                    if (pipeFrom != null && pipeTo != null && pipeTo != pipeFrom)
                    {
                        double? fromLevel = m_profileEditor.GetFromLevelPipe(pipeFrom);
                        double? toLevel = m_profileEditor.GetToLevelPipe(pipeTo);
                        // If either end has no level the interpolator stays empty rather than
                        // anchoring on one point.
                        if (fromLevel.HasValue && toLevel.HasValue)
                        {
                            interpolator.Add(new Point2D(pipeFrom.FixUpX, fromLevel.Value));
                            interpolator.Add(new Point2D(pipeTo.FixUpNextX, toLevel.Value));
                        }
                    }
                }
                else
                { 
                    foreach (IPipeObject pipe in pipes)
                    {
                        if (m_profileEditor.GetFromLevelPipe(pipe) != null)
                        {
                            // NotExistingFromExisting takes every known level as a support point; other modes
                            // take only measured levels, so computed values are re-derived rather
                            // than used as anchors.
                            if ((isSelectedAll || pipe.IsSelected) && (InterpolationMode == InterpolationMode.NotExistingFromExisting || m_profileEditor.GetFromLevelMeasuredPipe(pipe)))
                                interpolator.Add(new Point2D(pipe.FixUpX, m_profileEditor.GetFromLevelPipe(pipe).Value));
                        }
                        if (m_profileEditor.GetToLevelPipe(pipe) != null) {
                            if ((isSelectedAll || pipe.IsSelected) && (InterpolationMode == InterpolationMode.NotExistingFromExisting || m_profileEditor.GetToLevelMeasuredPipe(pipe)))
                                interpolator.Add(new Point2D(pipe.FixUpNextX, m_profileEditor.GetToLevelPipe(pipe).Value));
                        }
                    }
                }
            }
            catch (Exception ex) { }

            return interpolator;
        }
    }
}
