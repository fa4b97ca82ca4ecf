/*
 * Holds the inflow limitation settings for several catchments and expands them into one
 * per-catchment parameter set on each enumeration. Validate checks the shared settings before
 * construction. Each catchment takes its sealing degree from SealingDegrees only for the
 * individual area-specific type; for the other types it gets the shared SealingDegree.
 */
namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using FOG.Common.Controls;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Properties;

    using static FOG.Project.HystemExtran7.Catchment.InflowLimitation.InflowLimitationConstructorValues;

    internal class InflowLimitationConstructorParameters : InflowLimitationConstructorValues, IEnumerable<SingleInflowLimitationConstructorParameters>
    {
        /// <summary>
        /// Gets or sets the catchments.
        /// </summary>
        /// <value>The catchments.</value>
        public IHe7ConstructedAreaRunoffSource[] Catchments { get; set; }

        /// <summary>
        /// Dictionary of areaId and their sealing degree
        /// To be used only for area-specific area degrees
        /// </summary>
        /// <value>The sealing degree.</value>
        public IDictionary<string, double> SealingDegrees { get; set; }

        /// <summary>
        /// Gets or sets the structure.
        /// </summary>
        /// <value>The structure.</value>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// A lazy projection that is evaluated again on each enumeration; Catchments must be set
        /// before it is read.
        /// </summary>
        public IEnumerable<string> CatchmentIds => this.Catchments.Select(catchment => catchment.AreaId);
        
        public void Validate()
        {
            if ((this.Catchments == null) || (this.Catchments.Length == 0))
            {
                throw new InvalidOperationException("Catchments are not specified");
            }

            // Only the first catchment's id is checked here.
            if (string.IsNullOrEmpty(this.Catchments.First().AreaId))
            {
                throw new InvalidOperationException("Catchment Id is not specified");
            }

            // RainFlowLimitation must be set, and its value must be above zero: null or 0 is
            // rejected, while 0.5 passes.
            if (!this.RainFlowLimitation.FlowLimitationValue.HasValue || this.RainFlowLimitation.FlowLimitationValue.Value <= 0)
            {
                throw new FogValidationException(Resources.RAIN_FLOW_LIMITATION_MUST_BE_POSITIVE);
            }

            if (this.IsConstantAreaSpecificLimitation)
            {
                if (!this.SealingDegree.HasValue)
                {
                    throw new FogValidationException(Resources.SEALING_DEGREE_MUST_BE_SET);
                }

                // The range 0 to 100 is inclusive at both ends.
                if ((this.SealingDegree.Value < 0) || (this.SealingDegree.Value > 100))
                {
                    throw new FogValidationException(Resources.SEALING_DEGREE_VALUE_INVALID);
                }
            }
        }

        /// <summary>
        /// Applies the same null and range rule as Validate but returns a bool instead of throwing,
        /// e.g. null and 100.5 give false, while 0 and 100 give true.
        /// </summary>
        internal static bool ValidateSealingDegree(double? sealingDegree)
        {
            var ok = true;

            if (!sealingDegree.HasValue)
            {
                ok = false;
            }
            else
            {
                if ((sealingDegree.Value < 0) || (sealingDegree.Value > 100))
                {
                    ok = false;
                }
            }

            return ok;
        }

        public IEnumerator<SingleInflowLimitationConstructorParameters> GetEnumerator()
        {
            // Each enumeration creates new parameter objects, but they all share the same
            // Structure and RainFlowLimitation instances.
            return this.Catchments.Select(catchment => new SingleInflowLimitationConstructorParameters
            {
                Structure = this.Structure,
                Catchment = catchment,
                RainFlowLimitation = this.RainFlowLimitation,
                SealingDegree = this.RainFlowLimitation.InflowLimitationConstructorType == EInflowLimitationConstructorType.AreaSpecificIndiviudalSealingDegree ?
                 this.SealingDegrees[catchment.AreaId] : this.SealingDegree
            }
            ).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
