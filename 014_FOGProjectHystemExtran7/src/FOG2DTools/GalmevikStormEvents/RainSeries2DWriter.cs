/*
 * Serialises cell and building rain series, together with a model GUID, into one RainSeries2d
 * protobuf message, and reads such a message back into dictionaries. Cell series are keyed by
 * integer cell ID and building series by building name, in both directions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Protobuf;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    class RainSeries2DWriter
    {
        public void WriteToStream(IDictionary<int, double[]> values, IDictionary<string, double[]> buildingValues, string modelGuid, Stream stream)
        {
            // IntervalWidth is fixed at 300 for every message written; ReadFromStream does not
            // return it.
            var dict = new RainSeries2d
            {
                IntervalWidth = 300,
                ModelGuid = modelGuid
            };

            foreach (KeyValuePair<int, double[]> pair in values)
            {
                var rs = new RainSeries2d.Types.RainSeries { CellId = pair.Key };
                rs.RainDepthValues.Add(pair.Value);
                dict.CellRainSeries.Add(rs);
            }

            foreach (KeyValuePair<string, double[]> pair in buildingValues)
            {
                var bs = new RainSeries2d.Types.BuildingRainSeries { BuildingName = pair.Key };
                bs.RainDepthValues.Add(pair.Value);
                dict.Building2DRainSeries.Add(bs);
            }

            // The message is written without a length prefix, so the stream should hold only this
            // message for ReadFromStream to parse it back.
            dict.WriteTo(stream);
        }

        public void ReadFromStream(Stream stream, out string guid, out Dictionary<int, double[]> dict, out Dictionary<string, double[]> buildingDict)
        {
            var codedInputStream = new CodedInputStream(stream);
            // ParseFrom reads the coded stream to its end; the repeated fields are then copied
            // into fresh dictionaries.
            RainSeries2d message = RainSeries2d.Parser.ParseFrom(codedInputStream);
            guid = message.ModelGuid;
            dict = new Dictionary<int, double[]>();
            foreach (RainSeries2d.Types.RainSeries rainSeries in message.CellRainSeries)
            {
                // Add throws on a repeated cell ID or building name, which a message written from
                // dictionaries cannot contain.
                dict.Add(rainSeries.CellId, rainSeries.RainDepthValues.ToArray());
            }

            buildingDict = new Dictionary<string, double[]>();
            foreach (RainSeries2d.Types.BuildingRainSeries rainSeries in message.Building2DRainSeries)
            {
                buildingDict.Add(rainSeries.BuildingName, rainSeries.RainDepthValues.ToArray());
            }
        }

    }
}
