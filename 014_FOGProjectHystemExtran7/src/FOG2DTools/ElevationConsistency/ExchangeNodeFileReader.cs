/*
 * Reads a whitespace-separated text file from the model directory and maps each coupling object
 * name, taken from the first column, to the triangle IDs listed on its line. Subclasses supply the
 * file name, the 1-based column of the triangle count and the column stride between successive
 * triangle IDs.
 */
using System.Collections.Generic;
using System.IO;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.ElevationConsistency
{
    abstract class ExchangeNodeFileReader
    {
        protected readonly string m_fileName;
        private readonly int m_nTrianglesPosition;
        private readonly int m_numberOfColumnsPerTriangle;

        protected ExchangeNodeFileReader(string fileName, int nTrianglesPosition, int numberOfColumnsPerTriangle)
        {
            m_fileName = fileName;
            m_nTrianglesPosition = nTrianglesPosition;
            m_numberOfColumnsPerTriangle = numberOfColumnsPerTriangle;
        }
        
        public Dictionary<string, HashSet<int>> GetTriangleIndicesByCouplingObjectMapping(string modelDirectoryPath, IFogProgressBar progressBar)
        {
            var result = new Dictionary<string, HashSet<int>>();

            string filePath = Path.Combine(modelDirectoryPath, m_fileName);
            // A missing file yields an empty map, which the caller treats as no triangles.
            if (!File.Exists(filePath))
                return result;

            using (var sr = new StreamReader(filePath, EncodingProvider.Encoding))
            {
                string dataLine;
                while ((dataLine = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(dataLine))
                        continue;

                    progressBar.Step();

                    string[] dataLineElements = dataLine.Split((string[])null, System.StringSplitOptions.RemoveEmptyEntries);
                    // Blank lines, lines too short to hold the count column, and counts below one
                    // are skipped.
                    if (dataLineElements.Length < m_nTrianglesPosition)
                        continue;
                    int nTriangles = int.Parse(dataLineElements[m_nTrianglesPosition - 1]);
                    if (nTriangles < 1)
                        continue;

                    string couplingNodeName = dataLineElements[0];

                    // A name repeated on a later line replaces the earlier set rather than merging
                    // with it.
                    result[couplingNodeName] = new HashSet<int>();
                    for (int i = 0; i < nTriangles; i++)
                    {
                        // E.g. count column 3 and stride 2 with a count of 2: the count is at
                        // index 2 and the IDs at indices 3 and 5.
                        int triangleIdIdx = m_nTrianglesPosition + m_numberOfColumnsPerTriangle*i;
                        int triangleId = int.Parse(dataLineElements[triangleIdIdx]);
                        result[couplingNodeName].Add(triangleId);
                    }
                }
            }

            return result;
        }
    }
}
