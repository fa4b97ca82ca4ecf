/*
 * A profile command that rewrites pipe bottom levels along a longitudinal profile so they follow
 * one constant slope, and can then align manhole bottoms with the new pipe levels. Apply chooses a
 * pipe range (all pipes, or the first to the last selected one) and anchors on an existing level
 * at one end. It then walks the range adding up pipe length and sets each level to the anchor plus
 * slope times length through the base class's profile editor. Manhole updates read the changed
 * pipe levels back from the pipe objects and compare them with other connected pipes through a
 * geodatabase query in GetMinimumPipeLevel. Errors are reported in the returned result rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Profile.Commands;

namespace FOG.Project.HystemExtran7.Network.Profile.Commands.Interpolate {
    internal class InterpolatePipeBottomFromSlope : LongitudalProfileCommand {
        private readonly double m_slope;
        private readonly bool m_fromFirstElevationValue;
        private readonly bool m_adaptManholes;
        /// <summary>
        /// The structure whose pipe layer GetMinimumPipeLevel queries for other pipes attached to a
        /// manhole.
        /// </summary>
        private readonly IFogStructure m_structure;


        public InterpolatePipeBottomFromSlope(IFogProject project,
                                              int precision,
                                              double slope,
                                              bool fromFirstElevationValue,
                                              bool adaptManholes)
            : base(project.ProjectType, precision) {
            Name = "CommandInterpolatePipeBottomFromSlope";

            // The sign is flipped when walking forward from the first level, so a positive slope
            // makes levels fall along the profile in both directions. For example, slope 0.01
            // gives -0.01 per unit of length forward from the first pipe and +0.01 per unit
            // backward from the last.
            m_slope = fromFirstElevationValue ? -slope : slope;

            m_fromFirstElevationValue = fromFirstElevationValue;
            m_adaptManholes = adaptManholes;
            m_structure = project.Structure;
        }

        #region ILongitudalProfileCommand Members
        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset) {
            FogCommandResult commandResult = new FogCommandResult { CommandName = Name };

            IPipeArray pipes = profileDataset.Pipes;
            IManholeArray manholes = profileDataset.Manholes;

            try {
                int startIndex = 0;
                int endIndex = pipes.Count - 1;

                // With no selection on the array, every pipe is in range and updated. Otherwise
                // only selected pipes are written, but unselected pipes between the first and the
                // last selected one still add their length.
                bool updateAll = !pipes.IsSelected;

                // determine the valid range of indices of how to update values
                if (!updateAll) {
                    // from first selected
                    for (int i = startIndex; i <= endIndex; ++i) {
                        IConstructObject pipe = pipes[i];
                        if (pipe.IsSelected) {
                            startIndex = i;
                            break;
                        }
                    }

                    // to last selected
                    for (int i = endIndex; i >= startIndex; --i) {
                        IConstructObject pipe = pipes[i];
                        if (pipe.IsSelected) {
                            endIndex = i;
                            break;
                        }
                    }
                }

                // initial elevation value
                double? elevationValue = m_fromFirstElevationValue ? pipes[startIndex].FromLevel : pipes[endIndex].ToLevel;
                // The anchor is the FromLevel of the first pipe in range or the ToLevel of the
                // last; when it is missing, the validation error ends up in the command result.
                if (!elevationValue.HasValue) {
                    throw new FogValidationException(Resources.ELEVATION_VALUE_NOT_GIVEN);
                }
                double initialElevationValue = elevationValue.Value;

                // update all pipes
                double cumulativeLength = 0.0;


                // Forward walk. For example, with slope 0.01, anchor 100 and lengths 50 and 40,
                // the first pipe gets ToLevel 99.5 and the second gets FromLevel 99.5 and ToLevel
                // 99.1, so the adjoining ends match.
                if (m_fromFirstElevationValue) {

                    // start from first pipe
                    for (int i = startIndex; i <= endIndex; ++i) {
                        IPipeObject pipe = pipes[i];

                        // update the bottom from level if its not the first pipe
                        if (i != 0) {
                            // The test is against index 0, not startIndex, so when the range
                            // starts later the first pipe's FromLevel is written with the anchor
                            // value itself, because cumulativeLength is still zero.
                            if (updateAll || pipe.IsSelected) {
                                double newBottomFromLevel = initialElevationValue + m_slope * cumulativeLength;

                                m_profileEditor.ChangeFromLevelBottomPipe(pipe, newBottomFromLevel);
                            }
                        }

                        // Length is added before the ToLevel is computed, so a pipe's ToLevel and
                        // the next pipe's FromLevel use the same cumulative length.
                        cumulativeLength += pipe.Length;

                        // update bottom to level
                        if (updateAll || pipe.IsSelected) {
                            double newBottomToLevel = initialElevationValue + m_slope * cumulativeLength;

                            m_profileEditor.ChangeToLevelBottomPipe(pipe, newBottomToLevel);
                        }
                    }
                } else {
                    // start from last pipe
                    for (int i = endIndex; i >= startIndex; --i) {
                        IPipeObject pipe = pipes[i];

                        // update the bottom to level if its not the last pipe
                        if (i != pipes.Count - 1) {
                            // Backward mirror of the forward walk. The check is against the last
                            // pipe of the whole profile, so when the range ends earlier, the last
                            // pipe's ToLevel in range is rewritten with the anchor.
                            if (updateAll || pipe.IsSelected) {
                                double newBottomToLevel = initialElevationValue + m_slope * cumulativeLength;

                                m_profileEditor.ChangeToLevelBottomPipe(pipe, newBottomToLevel);
                            }
                        }

                        cumulativeLength += pipe.Length;

                        // update bottom from level
                        if (updateAll || pipe.IsSelected) {
                            double newBottomFromLevel = initialElevationValue + m_slope * cumulativeLength;

                            m_profileEditor.ChangeFromLevelBottomPipe(pipe, newBottomFromLevel);
                        }
                    }
                } // else start from last pipe


                 // update manholes if necessary
                if (m_adaptManholes) {
                    // Manhole i lies between pipe i-1 upstream and pipe i downstream. The anchor
                    // manhole (upstream of the first pipe in range when walking forward, or
                    // downstream of the last when walking backward) is skipped.
                    for (int i = 0; i < manholes.Count; ++i) {
                        // exclude updated manholes
                        if (m_fromFirstElevationValue && i == startIndex) {
                            continue;
                        }

                        if (!m_fromFirstElevationValue && i == endIndex + 1) {
                            continue;
                        }
                        
                        // get up- and downstream pipe
                        int upPipeIndex = i - 1;
                        int downPipeIndex = i;

                        // collect tolevels to calculate new bottomlevel
                        double? toLevel = null;
                        double? fromLevel = null;
                        List<string> excludedPipes = new List<string>();

                        bool requiresUpdate = false;

                        // upstream pipe-------------------------------------
                        if (upPipeIndex >= 0) {
                            IPipeObject upPipe = pipes[upPipeIndex];

                            requiresUpdate = updateAll || upPipe.IsSelected;

                            // Edited pipes contribute their changed level and untouched pipes
                            // their stored level. A manhole is updated only if at least one
                            // adjoining pipe was edited.
                            toLevel = updateAll || upPipe.IsSelected ? upPipe.ToLevelChanged : upPipe.ToLevel;

                            excludedPipes.Add(upPipe.ID);
                        }

                        // downstream pipe------------------------
                        if (downPipeIndex < pipes.Count) {
                            IPipeObject downPipe = pipes[downPipeIndex];

                            requiresUpdate |= updateAll || downPipe.IsSelected;

                            fromLevel = updateAll || downPipe.IsSelected ? downPipe.FromLevelChanged : downPipe.FromLevel;

                            excludedPipes.Add(downPipe.ID);
                        }

                        // The new bottom is the lower of the two adjoining pipe ends; for example,
                        // an incoming ToLevel of 99.5 and an outgoing FromLevel of 99.4 give 99.4.
                        if (requiresUpdate && (toLevel.HasValue || fromLevel.HasValue)) {
                            double newBottomManholeLevel;

                            if (toLevel.HasValue) {
                                newBottomManholeLevel = toLevel.Value;

                                if (fromLevel.HasValue) {
                                    newBottomManholeLevel = Math.Min(newBottomManholeLevel, fromLevel.Value);
                                }
                            } else {
                                newBottomManholeLevel = fromLevel.Value;
                            }

                            // excludedPipes holds at least one ID here, because requiresUpdate can
                            // only become true after a pipe has been added to it.
                            double? minToLevel = GetMinimumPipeLevel(manholes[i].ID, excludedPipes);

                            // The manhole is changed only if no other attached pipe has a known
                            // level or none lies below the new bottom; with another pipe at 99.3,
                            // a bottom of 99.4 is not written.
                            if (!minToLevel.HasValue || minToLevel.Value >= newBottomManholeLevel) {
                                m_profileEditor.ChangeBottomLevelManhole(manholes[i], newBottomManholeLevel);
                            }
                        }
                    }
                } // if (m_adaptManholes)

                commandResult.Success = true;
            } catch (Exception ex) {
                // Any failure, including a missing anchor, is reported as a message prefixed with
                // the set-slope error text, and Success is not set to true.
                commandResult.AddIfNotReported(Resources.ERROR_COMMAND_SET_SLOPE + ": " + ex.Message, true);
            }

            return commandResult;
        }

        #endregion

        /// <summary>
        /// Returns the lowest level among pipes of structure type Pipe attached to the manhole,
        /// leaving out the given IDs, or null when none has a level. One query reads FromLevel for
        /// pipes starting at the manhole and a second reads ToLevel for pipes ending there, and
        /// null levels are skipped.
        /// </summary>
        private double? GetMinimumPipeLevel(string manholeId, List<string> excludePipes) {
            if (excludePipes.Any() == false) {
                throw new InvalidEnumArgumentException("excludedPipes must contain at least one item");
            }

            double? minimumPipeLevel = null;

            IFogElement pipeElement = m_structure[FogPredefinedLayerNames.PIPE];
            string layerClause = FogQueryConstructor.FieldEquals(pipeElement, "StructureType", (int)HePipeStructureType.Pipe);
            string excludeClause = FogQueryConstructor.Not(FogQueryConstructor.IdFieldInList(pipeElement, pipeElement.Fields.IDFieldName, excludePipes));

            // determine the minimum pipe level at from side of the manhole
            string fromManholeClause = FogQueryConstructor.FieldEquals(pipeElement, @"FromManholeID", manholeId);

            string filter = FogQueryConstructor.And(layerClause, excludeClause, fromManholeClause);

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeElement, true, false, "FromManholeID", "FromLevel"), filter);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter, true)) {
                foreach (IRow row in cursor.Rows) {
                    double? potentialMinimumPipeLevel = pipeElement.GetNullableRowValue<double>(row, @"FromLevel");
                    if (potentialMinimumPipeLevel.HasValue) {
                        minimumPipeLevel = minimumPipeLevel.HasValue ? Math.Min(minimumPipeLevel.Value, potentialMinimumPipeLevel.Value) : potentialMinimumPipeLevel;
                    }
                }
            }

            // determine the minimum pipe level at to side of the manhole
            string toManholeClause = FogQueryConstructor.FieldEquals(pipeElement, @"ToManholeID", manholeId);

            filter = FogQueryConstructor.And(layerClause, excludeClause, toManholeClause);

            queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeElement, true, false, "ToManholeID", "ToLevel"), filter);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter, true)) {
                foreach (IRow row in cursor.Rows) {
                    double? potentialMinimumPipeLevel = pipeElement.GetNullableRowValue<double>(row, @"ToLevel");
                    if (potentialMinimumPipeLevel.HasValue) {
                        minimumPipeLevel = minimumPipeLevel.HasValue ? Math.Min(minimumPipeLevel.Value, potentialMinimumPipeLevel.Value) : potentialMinimumPipeLevel;
                    }
                }
            }

            return minimumPipeLevel;
        }
    }
}
