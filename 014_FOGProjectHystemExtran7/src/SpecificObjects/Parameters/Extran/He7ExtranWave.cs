/*
 * Wraps a row that holds Extran wave output settings plus two lists stored as blobs: wave file
 * paths and the ids of selected network elements. Each list is decoded from the row on first read
 * and then cached. Edits go to the cached lists and reach the row only when UpdateListData encodes
 * them back. Assigning a new list marks an unchanged row as modified.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class He7ExtranWave : He7ParameterBuffer, IHe7ExtranWave
    {
        public He7ExtranWave(IFogRow row)
            : base(row)
        {
        }

        public He7ExtranWave(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
        }

        public DateTime? SubnetOutputStart
        {
            get => Row.GetNullableRowValue<DateTime>("SubnetOutputStart");
            set => SetRowValue("SubnetOutputStart", value, () => SubnetOutputStart);
        }

        public double SubnetOutputTimeStep
        {
            get => Row.GetRowValueOrDefault<double>("SubnetOutputTimeStep");
            set => SetRowValue("SubnetOutputTimeStep", value, () => SubnetOutputTimeStep);
        }

        public string SubnetOutputFile
        {
            get => Row.GetRowValue<string>("SubnetOutputFile");
            set => SetRowValue("SubnetOutputFile", value, () => SubnetOutputFile);
        }

        /// <summary>
        /// Caches for the decoded blob lists; null means the list has not yet been read from the
        /// row.
        /// </summary>
        private IList<IHe7WaveFile> m_waveFiles;
        private IList<IHe7NetworkItemForSelection> m_waveSelectedElements;

        public IList<IHe7WaveFile> WaveFiles
        {
            // Decodes the WaveFiles blob into He7WaveFile objects once, then returns that same
            // list on later reads, so edits made to it persist until UpdateListData.
            get
            {
                if (m_waveFiles != null)
                {
                    return m_waveFiles;
                }
                m_waveFiles = new List<IHe7WaveFile>();
                foreach (string filePath in ReadWaveFilesFromRow())
                {
                    m_waveFiles.Add(new He7WaveFile(filePath));
                }
                return m_waveFiles;
            }
            set
            {
                m_waveFiles = value;
                // Replacing a list only changes Unchanged to Modified; rows that are already added
                // or modified keep their status.
                if (Row.RowStatus == FogRowStatuses.Unchanged)
                {
                    Row.RowStatus = FogRowStatuses.Modified;
                }
            }
        }

        public IList<IHe7NetworkItemForSelection> WaveSelectedElements
        {
            get
            {
                if (m_waveSelectedElements != null)
                {
                    return m_waveSelectedElements;
                }
                m_waveSelectedElements = new List<IHe7NetworkItemForSelection>();
                ((List<IHe7NetworkItemForSelection>)m_waveSelectedElements).AddRange(ReadWaveSelectedElementsFromRow());
                return m_waveSelectedElements;
            }
            set
            {
                m_waveSelectedElements = value;
                if (Row.RowStatus == FogRowStatuses.Unchanged)
                {
                    Row.RowStatus = FogRowStatuses.Modified;
                }
            }
        }

        /// <summary>
        /// Writes both cached lists back into their blob fields. If a list was never read, its
        /// getter decodes it first, so that field is re-encoded from its own content.
        /// </summary>
        public void UpdateListData()
        {
            UpdateWaveFileChanges();
            UpdateWaveSelectedElementsChanges();
        }

        private void UpdateWaveFileChanges()
        {
            // Only the file paths are stored.
            var waveFilePaths = WaveFiles.Cast<IHe7WaveFile>().Select(waveFile => waveFile.FilePath);
            WriteWaveFilesToRow(waveFilePaths.ToList());
        }

        private IEnumerable<string> ReadWaveFilesFromRow()
        {
            var fieldValue = Row.GetRowValue<byte[]>("WaveFiles");
            return BlobConverter.ByteArrayToList<string>(fieldValue);
        }

        private void WriteWaveFilesToRow(List<string> waveFiles)
        {
            WriteToRow("WaveFiles", waveFiles);
        }

        /// <summary>
        /// Both list fields share this encoding: the list of strings is converted to a byte array
        /// and assigned to the field.
        /// </summary>
        private void WriteToRow(string internalFieldName, List<string> values)
        {
            var byteValues = BlobConverter.ToByteArray(values);
            Row[internalFieldName] = byteValues;
        }

        private void UpdateWaveSelectedElementsChanges()
        {
            WriteWaveSelectedElementsToRow(WaveSelectedElements);
        }

        private IEnumerable<IHe7NetworkItemForSelection> ReadWaveSelectedElementsFromRow()
        {
            var fieldValue = Row.GetRowValue<byte[]>("PartNetworkElements");
            return BlobConverter.ByteArrayToList<string>(fieldValue).Select(
                selectedElementId => (IHe7NetworkItemForSelection)new He7NetworkItemForSelection(selectedElementId));
        }

        private void WriteWaveSelectedElementsToRow(IEnumerable<IHe7NetworkItemForSelection> waveSelectedElements)
        {
            WriteToRow("PartNetworkElements", waveSelectedElements.Select(selectedElement => selectedElement.ItemId).ToList());
        }
    }
}
