// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (MemoryBlobStreamClass).
using System;
using System.Collections.Generic;
using System.IO;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Bytes in memory, written in pieces and read out as one array.</summary>
    public class MemoryBlobStreamClass : IMemoryBlobStream, IMemoryBlobStreamVariant
    {
        private readonly List<byte> m_bytes = new List<byte>();
        private int m_readPosition;

        public uint Size
        {
            get => (uint)m_bytes.Count;
            set
            {
                if (value < m_bytes.Count) m_bytes.RemoveRange((int)value, m_bytes.Count - (int)value);
                while (m_bytes.Count < value) m_bytes.Add(0);
            }
        }

        public void SaveToFile(string fileName) => File.WriteAllBytes(fileName, m_bytes.ToArray());

        public void LoadFromFile(string fileName)
        {
            m_bytes.Clear();
            m_bytes.AddRange(File.ReadAllBytes(fileName));
            m_readPosition = 0;
        }

        /// <summary>Appends cb bytes that start at pv (the first element of a byte array).</summary>
        public unsafe void RemoteWrite(ref byte pv, uint cb, out uint pcbWritten)
        {
            fixed (byte* start = &pv)
            {
                for (uint i = 0; i < cb; i++) m_bytes.Add(start[i]);
            }
            pcbWritten = cb;
        }

        /// <summary>
        /// Unlike a COM stream read, which fills up to cb bytes, this stub gives one byte per call
        /// whatever cb is. Past the end it gives 0 and reports no byte read, but it still moves the
        /// read position on.
        /// </summary>
        public void RemoteRead(out byte pv, uint cb, out uint pcbRead)
        {
            pv = m_readPosition < m_bytes.Count ? m_bytes[m_readPosition] : (byte)0;
            pcbRead = m_readPosition < m_bytes.Count ? 1u : 0u;
            m_readPosition++;
        }

        public void Commit(uint grfCommitFlags)
        {
        }

        public void ExportToVariant(out object Value)
        {
            Value = m_bytes.ToArray();
        }

        public void ImportFromVariant(object Value)
        {
            m_bytes.Clear();
            m_bytes.AddRange((byte[])Value);
            m_readPosition = 0;
        }
    }
}
