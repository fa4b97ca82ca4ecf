/*
 * Defines the limitation kinds and the shared settings that the parameter class inherits: the
 * chosen kind with its limit value, and a sealing degree used by the area-specific kinds.
 */
namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    internal class InflowLimitationConstructorValues
    {
        public enum EInflowLimitationConstructorType
        {
            Absolute,
            AreaSpecificConstantSealingDegree,
            AreaSpecificIndiviudalSealingDegree
        }

        public class FlowLimitation
        {
            public EInflowLimitationConstructorType InflowLimitationConstructorType { get; set; }

            /// <summary>
            /// Nullable so that validation can reject an unset value instead of reading it as zero.
            /// </summary>
            public double? FlowLimitationValue { get; set; }
        }

        public FlowLimitation RainFlowLimitation;

        /// <summary>
        /// Returns false when RainFlowLimitation is null, so callers need no null check.
        /// </summary>
        public bool IsConstantAreaSpecificLimitation
        {
            get
            {
                if (this.RainFlowLimitation != null && 
                    this.RainFlowLimitation.InflowLimitationConstructorType == EInflowLimitationConstructorType.AreaSpecificConstantSealingDegree)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Handles null the same way as IsConstantAreaSpecificLimitation, but tests for the
        /// individual kind.
        /// </summary>
        public bool IsIndividualAreaSpecificLimitation
        {
            get
            {
                if (this.RainFlowLimitation != null &&
                    this.RainFlowLimitation.InflowLimitationConstructorType == EInflowLimitationConstructorType.AreaSpecificIndiviudalSealingDegree)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// A single value shared by all catchments; it is checked against 0 to 100 only for the
        /// constant area-specific kind.
        /// </summary>
        public double? SealingDegree { get; set; }

    }
}
