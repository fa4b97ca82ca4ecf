/*
 * Computes a point source's inflow through an algorithm chosen by InflowAlgoritms and writes the
 * factor, raw inflow and model inflow back to the source. The three UpdateModelInflow overloads
 * differ only in the target: a feature buffer through the element, a FOG object without
 * validation, or a group-edited object through SetValue.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow
{
    internal class He7PointSourceModelInflowCalculator
    {
        private readonly InflowAlgoritms m_algoritms;

        public He7PointSourceModelInflowCalculator(IFogStructure structure)
        {
            // A null structure is rejected here so that no calculator exists without algorithms.
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }

            m_algoritms = new InflowAlgoritms(structure);
        }

        public void UpdateModelInflow(IFogElement pointSourceElement, IRowBuffer featureBuffer)
        {
            var result = m_algoritms.CreateAlgorithm(pointSourceElement, featureBuffer).Calculate();
            // Factor is written back from the result, so the algorithm's factor replaces the
            // stored one. InflowModel is Inflow times Factor.
            pointSourceElement.SetRowValue(featureBuffer, "Factor", result.Factor);
            pointSourceElement.SetRowValue(featureBuffer, "Inflow", result.Inflow);
            pointSourceElement.SetRowValue(featureBuffer, "InflowModel", result.ModelInflow);
        }

        public void UpdateModelInflow(IFogObject pointSourceObject)
        {
            var result = m_algoritms.CreateAlgorithm(pointSourceObject).Calculate();
            pointSourceObject.SetValueNoValidation("Factor", result.Factor);
            pointSourceObject.SetValueNoValidation("Inflow", result.Inflow);
            pointSourceObject.SetValueNoValidation("InflowModel", result.ModelInflow);
        }

        public void UpdateModelInflow(IFogGroupEditedObject pointSourceObject)
        {
            var result = m_algoritms.CreateAlgorithm(pointSourceObject).Calculate();
            pointSourceObject.SetValue("Factor", result.Factor);
            pointSourceObject.SetValue("Inflow", result.Inflow);
            pointSourceObject.SetValue("InflowModel", result.ModelInflow);
        }
    }
}
