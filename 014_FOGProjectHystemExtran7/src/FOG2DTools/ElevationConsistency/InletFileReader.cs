/*
 * Reads the SURF-SEWER_NODES.dat file of a model directory to map each inlet to its manhole, and
 * collects the distinct manholes found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FOG.Project.HystemExtran7.FOG2DTools.ElevationConsistency
{
    internal class InletFileReader : ExchangeNodeFileReader
    {
        #region constructors

        public InletFileReader()
            : base("SURF-SEWER_NODES.dat", 13, 2)
        {
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Each non-blank line is split on whitespace, and lines with fewer than 12 tokens are
        /// skipped. Token 0 is the inlet and token 11 is the manhole. A later line for the same
        /// inlet overwrites the earlier one. If the file is missing, an empty map and an empty
        /// manhole array are returned.
        /// </summary>
        public Dictionary<string, string> GetManholeConnectionsForInlets(string modelDirectoryPath, out string[] allManholes)
        {
            Dictionary<string, string> manholeConnections = new Dictionary<string, string>();
            string filePath = Path.Combine(modelDirectoryPath, m_fileName);
            if (!File.Exists(filePath))
            {
                allManholes = new string[0];
                return manholeConnections;
            }
            HashSet<string> manholes = new HashSet<string>();
            using (StreamReader reader = new StreamReader(filePath, EncodingProvider.Encoding))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(line)) continue;

                    string[] splitted = line.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (splitted.Length < 12) continue;

                    string inlet = splitted[0];
                    string manhole = splitted[11];

                    manholeConnections[inlet] = manhole;
                    manholes.Add(manhole);
                }
            }
            allManholes = manholes.ToArray();
            return manholeConnections;
        }

        #endregion public methods
    }
}
