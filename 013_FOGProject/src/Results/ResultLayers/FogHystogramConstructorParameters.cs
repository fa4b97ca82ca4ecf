/*
 * Carries the inputs for a histogram request: the table, the real field name, an optional sampling
 * and the standard result layer info.
 */
namespace FOG.Project.Results.ResultLayers
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Interfaces;
    using System;
    using System.Runtime.CompilerServices;

    public class FogHystogramConstructorParameters
    {
        public FOG.Interfaces.IFogStandardResultLayerInfo ResultLayerInfo { get; set; }

        public ITable Table { get; set; }

        public string RealFieldName { get; set; }

        public IDataSampling Sampling { get; set; }

        /// <summary>
        /// Throws InvalidOperationException on the first missing input, checked in the order field
        /// name, layer info, table; Sampling is not checked and may stay null.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(this.RealFieldName))
            {
                throw new InvalidOperationException("RealFieldName is not defined");
            }
            if (this.ResultLayerInfo == null)
            {
                throw new InvalidOperationException("ResultLayerInfo is not defined");
            }
            if (this.Table == null)
            {
                throw new InvalidOperationException("Table is not defined");
            }
        }
    }
}
