/*
 * Reads and writes ResultLayersDescription as XML from a file name, a stream or an
 * XmlReader/XmlWriter. Each overload creates its own serializer or deserializer, opens it on the
 * source, hands it to one private method and disposes it when the call returns. Every read ends
 * with Initialize being called on the result.
 */
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    public class ResultLayersUsualXmlSerializer : IObjectSerializer<ResultLayersDescription>
    {
        /// <summary>
        /// The result is returned from inside the using block, so the deserializer is disposed only
        /// after the object has been read.
        /// </summary>
        public ResultLayersDescription Deserialize(string fileName)
        {
            using (var deserializer = new UsualXmlDeserializer(typeof(ResultLayersDescription)))
            {
                deserializer.Open(fileName);
                return Deserialize(deserializer);
            }
        }

        public ResultLayersDescription Deserialize(Stream serializationStream)
        {
            using (var deserializer = new UsualXmlDeserializer(typeof(ResultLayersDescription)))
            {
                deserializer.Open(serializationStream);
                return Deserialize(deserializer);
            }
        }

        public ResultLayersDescription Deserialize(XmlReader reader)
        {
            using (var deserializer = new UsualXmlDeserializer(typeof(ResultLayersDescription)))
            {
                deserializer.Open(reader);
                return Deserialize(deserializer);
            }
        }

        private ResultLayersDescription Deserialize(UsualXmlDeserializer xmlDeserializer)
        {
            // Initialize restores the layer list if it is null and lets each layer finish setting
            // up.
            var result = ((ResultLayersDescription)xmlDeserializer.Deserialize());
            result.Initialize();
            return result;
        }

        public void Serialize(ResultLayersDescription resultLayers, string fileName)
        {
            using (var serializer = new UsualXmlSerializer(typeof(ResultLayersDescription)))
            {
                serializer.Open(fileName, false);
                Serialize(resultLayers, serializer);
            }
        }

        public void Serialize(ResultLayersDescription resultLayers, Stream serializationStream)
        {
            using (var serializer = new UsualXmlSerializer(typeof(ResultLayersDescription)))
            {
                serializer.Open(serializationStream);
                Serialize(resultLayers, serializer);
            }
        }

        /// <summary>
        /// Writes through the caller's XmlWriter instead of opening a file or stream.
        /// </summary>
        public void Serialize(ResultLayersDescription resultLayers, XmlWriter writer)
        {
            using (var serializer = new UsualXmlSerializer(typeof(ResultLayersDescription)))
            {
                serializer.Open(writer);
                Serialize(resultLayers, serializer);
            }
        }

        /// <summary>
        /// Shared by all three Serialize overloads once the serializer has been opened on its
        /// target.
        /// </summary>
        private void Serialize(ResultLayersDescription resultLayers, UsualXmlSerializer xmlSerializer)
        {
            xmlSerializer.Serialize(resultLayers);
        }
    }
}
