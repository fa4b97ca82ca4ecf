/*
 * Converts between .NET strings and ArcObjects memory blob streams using Encoding.Unicode, two
 * bytes per character. Both directions swallow failures: reading yields an empty string and
 * writing returns the stream with whatever was written.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using System.Text;
using FOG.Common;

namespace FOG.Project
{
    public class FogBlobConverter
    {
        public static String ConvertToString(Object obj)
        {
            String str = ""; // Empty string
            try
            {
                // A value that CommonUtils.IsNull rejects, or that fails the cast, yields "".
                if (!CommonUtils.IsNull(obj))
                {
                    var myObj = (IMemoryBlobStreamVariant) obj;
                    object variant;
                    myObj.ExportToVariant(out variant);
                    var data = (byte[]) variant;
                    str = Encoding.Unicode.GetString(data);
                }
            }
            catch (Exception)
            {
            }
            return str;
        }

        public static Object ConvertToBlob(String str)
        {
            IMemoryBlobStream blob = new MemoryBlobStreamClass();
            // A null or empty string gives an empty stream, not null.
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    var myBuffer = Encoding.Unicode.GetBytes(str);
                    uint bufferLen;
                    // Passes the first byte by reference with the byte count, so "ab" writes 4
                    // bytes.
                    blob.RemoteWrite(ref myBuffer[0], (uint) myBuffer.Length, out bufferLen);
                    blob.Commit(0);
                }
                catch (Exception)
                {
                }
            }
            return blob;
        }
    }
}
