/*
 * Fills in pipe start and end top levels along a longitudinal profile by interpolating over known
 * points. GetTopPipeInterpolator collects the support points first, from the profile state before
 * any writes. Apply then evaluates that interpolator at each chosen pipe's FixUpX for its start
 * and at FixUpNextX for its end. InterpolationMode decides both which pipes are rewritten and
 * which points act as anchors; with no selection on the pipe array, all pipes take part.
 */
using System;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Profile.Interpolators;
using System.Linq;

namespace FOG.Project.Profile.Commands.Interpolate
{
    public class InterpolatePipeTopCommand : InterpolateInProfileCommand
    {
        public InterpolatePipeTopCommand(ProjectTypes engineType, int precision, InterpolationMode mode)
            : base(engineType, precision, mode)
        {
            Name = "CommandInterpolateTopPipe";
        }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result = new FogCommandResult { CommandName = Name };
            // Built before the loop, so values written below never become anchors for later pipes.
            InterruptedLineInterpolator topPipeInterpolator = GetTopPipeInterpolator(profileDataset);
            IPipeArray pipes = profileDataset.Pipes;
            bool isSelectedAll = !pipes.IsSelected;
            try
            {
                for (int i = 0; i < pipes.Count; i++)
                {
                    IPipeObject pipe = pipes[i];
                    if ((isSelectedAll || pipe.IsSelected))
                    {
                        // ==> Данные интерполируем только если значения верхних отметок по данным профиля не вычислены, 
                        // вычисление выполняем только в разрешенном режиме
                        if ((!m_profileEditor.GetFromLevelPipe(pipe).HasValue || (InterpolationMode == InterpolationMode.NotMeasuredFromMeasured && !m_profileEditor.GetFromLevelMeasuredPipe(pipe)) || InterpolationMode == InterpolationMode.BetweenFirstAndLastValue))
                        {
                            // Unset start levels are always filled; NotMeasuredFromMeasured also
                            // overwrites computed ones, and BetweenFirstAndLastValue overwrites
                            // all of them, measured ones included. In BetweenFirstAndLastValue
                            // mode, with ends of 100.00 at x 0 and 99.00 at x 50, a start at x 20
                            // gets 99.60.
                            double interpolateFromTopLevel = topPipeInterpolator.Get(pipe.FixUpX);
                            m_profileEditor.ChangeFromLevelTopPipe(pipe, interpolateFromTopLevel);
                        }

                        // ==> Данные интерполируем только если значения верхних отметок по данным профиля не вычислены, 
                        // вычисление выполняем только в разрешенном режиме
                        if ((!m_profileEditor.GetToLevelPipe(pipe).HasValue || (InterpolationMode == InterpolationMode.NotMeasuredFromMeasured && !m_profileEditor.GetToLevelMeasuredPipe(pipe)) || InterpolationMode == InterpolationMode.BetweenFirstAndLastValue))
                        {
                            // The end is evaluated at FixUpNextX under the same mode rules as the
                            // start.
                            double interpolateToTopLevel = topPipeInterpolator.Get(pipe.FixUpNextX);
                            m_profileEditor.ChangeToLevelTopPipe(pipe, interpolateToTopLevel);
                        }
                    }

                }
                // Success is set only after every pipe is processed; an exception leaves earlier
                // pipes changed and reports the message.
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.AddIfNotReported(Resources.ERROR_COMMAND_INTERPOLATE_TOP_PIPE + ": " + ex.Message, true);
            }

            return result;
        }

        /// <summary>
        /// Collects the known top-level points the interpolation runs through. In BetweenFirstAndLastValue mode only
        /// the first and last pipe of the selection (or profile) are used, so every pipe in between
        /// is set on a straight line between those two ends.
        /// </summary>
        private InterruptedLineInterpolator GetTopPipeInterpolator(ILongitudinalProfileDataset profileDataset)
        {
            InterruptedLineInterpolator interpolator = new InterruptedLineInterpolator();
            IPipeArray pipes = profileDataset.Pipes;
            try
            {
                bool isSelectedAll = !profileDataset.Pipes.IsSelected;

                
                interpolator.Clear();
                if(InterpolationMode == InterpolationMode.BetweenFirstAndLastValue)
                {
                    // With a selection, the ends are the first and last selected pipes, even if
                    // unselected pipes lie between them.
                    IPipeObject pipeFrom = isSelectedAll ? pipes.FirstOrDefault() : pipes.FirstOrDefault(m => m.IsSelected);
                    IPipeObject pipeTo = isSelectedAll ? pipes.LastOrDefault() : pipes.LastOrDefault(m => m.IsSelected);
                    // An empty array or a single pipe adds no points, leaving the interpolator
                    // empty.
                    if (pipeFrom != null && pipeTo != null && pipeTo != pipeFrom)
                    {
                        // The top value is read only when the matching level exists, so a missing
                        // level yields null and no anchors.
                        double? fromTopLevel = m_profileEditor.GetFromLevelPipe(pipeFrom) == null ? null : (double?)m_profileEditor.GetFromLevelTopPipe(pipeFrom);
                        double? toTopLevel = m_profileEditor.GetToLevelPipe(pipeTo) == null ? null : (double?)m_profileEditor.GetToLevelTopPipe(pipeTo);
                        if (fromTopLevel.HasValue && toTopLevel.HasValue)
                        {
                            interpolator.Add(new Point2D(pipeFrom.FixUpX, fromTopLevel.Value));
                            interpolator.Add(new Point2D(pipeTo.FixUpNextX, toTopLevel.Value));
                        }
                    }
                }
                else
                { 
                    // Each pipe can contribute two points, its start at FixUpX and its end at
                    // FixUpNextX, but only if it is in the selection.
                    foreach (IPipeObject pipe in pipes)
                    {
                        if (m_profileEditor.GetFromLevelPipe(pipe) != null)
                        {
                            // NotExistingFromExisting takes every known level as a support point; other modes
                            // take only measured levels, so computed values are re-derived rather
                            // than used as anchors.
                            if ((isSelectedAll || pipe.IsSelected) && (InterpolationMode == InterpolationMode.NotExistingFromExisting || m_profileEditor.GetFromLevelMeasuredPipe(pipe)))
                                interpolator.Add(new Point2D(pipe.FixUpX, m_profileEditor.GetFromLevelTopPipe(pipe)));
                        }
                        // The end point follows the same rules as the start point above.
                        if (m_profileEditor.GetToLevelPipe(pipe) != null) {
                            if ((isSelectedAll || pipe.IsSelected) && (InterpolationMode == InterpolationMode.NotExistingFromExisting || m_profileEditor.GetToLevelMeasuredPipe(pipe)))
                                interpolator.Add(new Point2D(pipe.FixUpNextX, m_profileEditor.GetToLevelTopPipe(pipe)));
                        }
                    }
                }
            }
            catch (Exception ex) { }

            // Exceptions during collection are swallowed, so only the points added before a
            // failure are returned.
            return interpolator;
        }
    }
}
