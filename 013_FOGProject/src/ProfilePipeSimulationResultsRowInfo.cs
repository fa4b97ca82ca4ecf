/*
 * Builds one longitudinal profile table row of pipe simulation results, with one cell for each
 * pipe, in the order of dataset.Pipes. ConstructTableRow picks a loader by the runtime type of the
 * result element. Multivalue curve elements go to LoadMultivaluePipeSimulationResultCurveData, and
 * plain pipe curve elements go to LoadPipeSimulationResultCurveData. Each loader adds one cell per
 * pipe and uses TABLE_NO_VALUE where a pipe has no usable result, so cells stay aligned with
 * pipes. Where a pipe carries several values, they are listed in reverse for pipes with reverse
 * orientation.
 */
using FOG.Interfaces;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project
{
    /// <summary>
    /// Defines a profile pipeline simulation results row info.
    /// </summary>
    public class ProfilePipeSimulationResultsRowInfo : ProfileSimulationResultsRowInfo
    {
        #region Variables

        /// <summary>
        /// Set as the Separator of every multi-value cell this class creates, and placed between
        /// that cell's sub-values.
        /// </summary>
        private const string STANDARD_PIPE_RESULT_SEPARATOR = " / ";

        #endregion

        #region Constructor

        /// <summary>
        ///  Initializes a new instance of the <see cref="ProfilePipeSimulationResultsRowInfo"/> class.
        /// </summary>
        public ProfilePipeSimulationResultsRowInfo(string name) : base(name)
        {
            // Marks the row as linked to pipes rather than manholes.
            Target = FOG.Interfaces.RowLinkTarget.Pipe;
        }
            
        #endregion
            
        #region Methods

        /// <summary>
        /// Constructs the table row.
        /// </summary>
        /// <param name="dataset">Longitudinal profile dataset.</param>
        /// <param name="resultElement">Element in the project structure that contains the result values.</param>
        /// <returns></returns>
        protected override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset,
                                                              IFOGBaseResultElement resultElement)
        {
            IProfileTableRow profileTableRow = ConstructTableRowWithoutContent(dataset);

            // The multivalue check comes first, so an element that implements both interfaces is
            // read as multivalue.
            if (resultElement is IFOGPipeMultivalueCurveResultElement)
            {
                LoadMultivaluePipeSimulationResultCurveData(dataset, resultElement, profileTableRow);
            }
            else if (resultElement is IFOGPipeCurveResultElement)
            {
                LoadPipeSimulationResultCurveData(dataset, resultElement, profileTableRow);
            }
            else
            {
                // Unsupported result element types give a null row rather than an empty one, so
                // callers must handle null.
                profileTableRow = null;
            }

            return profileTableRow;
        }

        /// <summary>
        /// Load result values from result element.
        /// </summary>
        /// <param name="dataset">Longitudinal profile dataset.</param>
        /// <param name="resultElement">Element in the project structure that contains the result values.</param>
        /// <param name="profileTableRow">Profile result table row.</param>
        private void LoadPipeSimulationResultCurveData(ILongitudinalProfileDataset dataset,
                                                       IFOGBaseResultElement resultElement,
                                                       IProfileTableRow profileTableRow)
        {
            IPipeArray pipes = dataset.Pipes;

            // Only reached after ConstructTableRow has confirmed the type, so this cast does not
            // yield null there.
            IFOGPipeCurveResultElement curveResultElement = resultElement as IFOGPipeCurveResultElement;

            for (int i = 0; i < pipes.Count; i++)
            {
                IPipeObject pipe = pipes[i];

                // Read in result fom table result element
                IFOGBaseResultValue containingValue = curveResultElement[pipe.ID];

                // A pipe without a result still gets a TABLE_NO_VALUE cell, so later cells do not
                // shift onto the wrong pipes.
                if (containingValue != null)
                {
                    IFOGBaseResultContent valueContent = containingValue.Content;

                    if (valueContent is IFOGDoubleResultContent)
                    {
                        profileTableRow.Add(((IFOGDoubleResultContent)valueContent).Value);
                    }
                    else if (valueContent is IFOGDouble2ResultContent)
                    {
                        IFOGDouble2ResultContent val = (IFOGDouble2ResultContent)valueContent;
                        // A two-valued result is put into one nested cell, so the row still holds
                        // one entry per pipe.
                        ITableRowItem subValues = profileTableRow.CreateCell();
                        subValues.Separator = STANDARD_PIPE_RESULT_SEPARATOR;

                        // (source) value to (target) value
                        if (pipe.IsReverseOrientation)
                        {
                            // For a reversed pipe with FromValue 2.0 and ToValue 1.5, the
                            // sub-values are added as 1.5 then 2.0.
                            subValues.Add(val.ToValue);
                            subValues.Add(val.FromValue);
                        }
                        else
                        {
                            subValues.Add(val.FromValue);
                            subValues.Add(val.ToValue);
                        }

                        profileTableRow.Add(subValues);
                    }
                    else if (valueContent is IFOGStringResultContent)
                    {
                        profileTableRow.Add(((IFOGStringResultContent)valueContent).Value);
                    }
                    else
                    {
                        // Content types other than double, double pair or string are shown as the
                        // placeholder instead of being dropped.
                        profileTableRow.Add(BaseProfileTableRowInfo.TABLE_NO_VALUE);
                    }
                }
                else
                {
                    profileTableRow.Add(BaseProfileTableRowInfo.TABLE_NO_VALUE);
                }
            }
        }

        /// <summary>
        /// Load the result values from result element that has multiple values for one pipe.
        /// </summary>
        /// <param name="dataset">Longitudinal profile dataset.</param>
        /// <param name="resultElement">Element in the project structure that contains the result values.</param>
        /// <param name="profileTableRow">Profile result table row.</param>
        private void LoadMultivaluePipeSimulationResultCurveData(ILongitudinalProfileDataset dataset,
                                                                 IFOGBaseResultElement resultElement,
                                                                 IProfileTableRow profileTableRow)
        {
            IPipeArray pipes = dataset.Pipes;

            IFOGPipeMultivalueCurveResultElement curveResultElement = resultElement as IFOGPipeMultivalueCurveResultElement;

            for (int i = 0; i < pipes.Count; i++)
            {
                IPipeObject pipe = pipes[i];

                // Read in result fom curve result element
                System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<double, IFOGBaseResultValue>> curveList = curveResultElement[pipe.ID];

                // A null or empty curve list gives a single placeholder cell instead of an empty
                // nested cell.
                if (curveList != null && curveList.Count > 0)
                {
                    ITableRowItem subValues = profileTableRow.CreateCell();
                    subValues.Separator = STANDARD_PIPE_RESULT_SEPARATOR;

                    for (int j = 0; j < curveList.Count; j++)
                    {
                        // idx is mirrored for reversed pipes. With Count 3, j = 0, 1, 2 reads
                        // entries 2, 1, 0.
                        int idx = j;

                        if (pipe.IsReverseOrientation)
                        {
                            idx = curveList.Count - 1 - j;
                        }

                        // Only the Value of each pair is used. The double key is ignored, and
                        // entries are taken in list order.
                        IFOGBaseResultValue containingValue = curveList[idx].Value;

                        if (containingValue != null)
                        {
                            IFOGBaseResultContent valueContent = containingValue.Content;

                            if (valueContent is IFOGDoubleResultContent)
                            {
                                subValues.Add(((IFOGDoubleResultContent)valueContent).Value);
                            }
                            else if (valueContent is IFOGStringResultContent)
                            {
                                subValues.Add(((IFOGStringResultContent)valueContent).Value);
                            }
                            else
                            {
                                subValues.Add(BaseProfileTableRowInfo.TABLE_NO_VALUE);
                            }
                        }
                        else
                        {
                            // A null entry still adds a placeholder, so the cell has as many
                            // sub-values as the curve has entries.
                            subValues.Add(BaseProfileTableRowInfo.TABLE_NO_VALUE);
                        }
                    }

                    // The nested cell is added only after all sub-values are filled, giving one
                    // row entry for this pipe.
                    profileTableRow.Add(subValues);
                }
                else
                {
                    profileTableRow.Add(BaseProfileTableRowInfo.TABLE_NO_VALUE);
                }
            }
        }

        #endregion
    }
}
