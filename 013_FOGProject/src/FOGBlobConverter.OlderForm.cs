using System;
using System.Text;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;

namespace FOG.Project
{
    /// <summary>
    /// Stores strings in blob fields as UTF-16 bytes, reading and writing them through memory blob
    /// streams.
    /// </summary>
    class FOGBlobConverter
    {
        public static string ConvertToString(object obj)
        {
            // A null blob, or any failure while reading, gives an empty string rather than an
            // exception.
            string conversionResult = "";
            try
            {
                if (!CommonUtils.IsNull(obj))
                {
                    // To get byte array from blob, we use MemoryBlobStream.ExportToVariant method.
                    // The exported variant is a byte array and can be
                    // cast to byte[]

                    object value;
                    ((IMemoryBlobStreamVariant)obj).ExportToVariant(out value);
                    // The bytes are decoded as UTF-16, so blobs written in another encoding come
                    // out garbled.
                    byte[] buffer = (byte[])value;
                    conversionResult = Encoding.Unicode.GetString(buffer);
                }
            }
            catch (Exception)
            {

            }
            return conversionResult;
        }

        /// <summary>
        /// Always returns a stream; for null or empty text, or when writing fails, the stream is
        /// empty.
        /// </summary>
        public static object ConvertToBlob(string str)
        {
            // To store a string to blob, we write its bytes into a memory blob stream
            // and return the stream.
            IMemoryBlobStream stream = new MemoryBlobStreamClass();
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    byte[] buffer = Encoding.Unicode.GetBytes(str);

                    uint written;
                    // The first array element is passed by reference as the start of the buffer,
                    // which is safe only because empty text is never written.
                    stream.RemoteWrite(ref buffer[0], (uint)buffer.Length, out written);
                    stream.Commit(0);
                }
                catch (Exception)
                {

                }
            }
            return stream;
        }
    }
}
