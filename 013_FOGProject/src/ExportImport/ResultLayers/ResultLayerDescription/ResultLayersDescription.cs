/*
 * Root XML description that holds the list of result layer descriptions.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    [XmlRoot(ElementName = "ResultLayers", Namespace = "http://schemas.vendor.example", IsNullable = false)]
    public class ResultLayersDescription
    {
        /// <summary>
        /// Starts with an empty list, so the converter can add layers straight away.
        /// </summary>
        public ResultLayersDescription()
        {
            InitializeLayers();
        }

        [XmlElement("ResultLayer", typeof(ResultLayerDescription))]
        public List<ResultLayerDescription> ResultLayers { get; set; }

        /// <summary>
        /// Recreates the list if it was set to null, then initializes each layer; the serializer
        /// runs this after every deserialization.
        /// </summary>
        public void Initialize()
        {
            if (ResultLayers == null)
            {
                InitializeLayers();
            }
            foreach (var layer in ResultLayers)
            {
                layer.Initialize();
            }
        }

        private void InitializeLayers()
        {
            ResultLayers = new List<ResultLayerDescription>();
        }
    }
}
