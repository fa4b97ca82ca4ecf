using FOG.Interfaces;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project
{
    /// <summary>
    /// Defines a profile aligned manhole simulation results row info.
    /// </summary>
    public class ProfileAlignedManholeSimulationResultsRowInfo : ProfileSimulationResultsRowInfo
    {
        #region Constructor

        /// <summary>
        ///  Initializes a new instance of the <see cref="ProfileAlignedManholeSimulationResultsRowInfo"/> class.
        /// </summary>
        public ProfileAlignedManholeSimulationResultsRowInfo(string name)
            : base(name)
        {
            // Marks rows built by this class as bound to manholes rather than pipes.
            Target = FOG.Interfaces.RowLinkTarget.Manhole;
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
            IManholeArray manholes = dataset.Manholes;
            IProfileTableRow profileTableRow = ConstructTableRowWithoutContent(dataset);

            // Read in result fom table result element
            IFOGManholeCurveResultElement curveResultElement = resultElement as IFOGManholeCurveResultElement;

            // One cell per manhole in dataset order; manholes without a result get the no-value
            // placeholder.
            for (int i = 0; i < manholes.Count; i++)
            {
                IFOGBaseResultValue containingValue = curveResultElement[manholes[i].ID];

                if (containingValue != null)
                {
                    IFOGBaseResultContent valueContent = containingValue.Content;

                    if (valueContent is IFOGDoubleResultContent)
                    {
                        profileTableRow.Add(((IFOGDoubleResultContent)valueContent).Value);
                    }
                    else if (valueContent is IFOGStringResultContent)
                    {
                        profileTableRow.Add(((IFOGStringResultContent)valueContent).Value);
                    }
                    else
                    {
                        profileTableRow.Add(BaseProfileTableRowInfo.TABLE_NO_VALUE);
                    }
                }
                else
                {
                    profileTableRow.Add(BaseProfileTableRowInfo.TABLE_NO_VALUE);
                }
            }

            return profileTableRow;
        }

        #endregion
    }
}
