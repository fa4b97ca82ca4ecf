/*
 * Computes value and frequency arrays for one field of a table using an ArcObjects table
 * histogram. GetHistogram rejects a null parameter object, validates it, then fills both out
 * arrays from the histogram of RealFieldName over Table with the given sampling.
 */
namespace FOG.Project.Results.ResultLayers
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.CartoUI;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Interfaces;
    using System;

    public class FogHystogramConstructor
    {
        public FOG.Interfaces.IFogStructure Structure { get; set; }

        public virtual void GetHistogram(FogHystogramConstructorParameters parameters, out object doubleArrayValues, out object longArrayFrequencies)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }
            parameters.Validate();
            TableHistogramClass histogram = new TableHistogramClass {
                Field = parameters.RealFieldName,
                Table = parameters.Table,
                Sampling = parameters.Sampling
            };
            ((IHistogram) histogram).GetHistogram(out doubleArrayValues, out longArrayFrequencies);
        }
    }
}
