using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]

    public class TypeTimeSeries
    {

        private System.Nullable<double> timeField;

        private System.Nullable<double> valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual double time
        {
            get
            {
                if ((this.timeField.HasValue == true))
                {
                    return this.timeField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual bool timeSpecified
        {
            get
            {
                return this.timeField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.timeField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual double value
        {
            get
            {
                if ((this.valueField.HasValue == true))
                {
                    return this.valueField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual bool valueSpecified
        {
            get
            {
                return this.valueField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.valueField = new System.Nullable<double>();
                }
            }
        }

        private static System.Xml.Serialization.XmlSerializer _serializer;
        /// <remarks/>
        private static System.Xml.Serialization.XmlSerializer SerializerXML
        {
            get
            {
                if ((_serializer == null))
                {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(TypeTimeSeries));
                }
                return _serializer;
            }
        }

        public virtual string Serialize()
        {
            System.IO.StreamReader xmlStream = null;
            System.IO.MemoryStream memoryStream = null;
            try
            {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings per = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter wr = System.Xml.XmlWriter.Create(memoryStream, per);
                SerializerXML.Serialize(wr, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                xmlStream = new System.IO.StreamReader(memoryStream);
                return xmlStream.ReadToEnd();
            }
            finally
            {
                if ((xmlStream != null))
                {
                    xmlStream.Dispose();
                }
                if ((memoryStream != null))
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <remarks/>
        public static bool Deserialize(string input, out TypeTimeSeries obj, out System.Exception exception)
        {
            exception = null;
            obj = default(TypeTimeSeries);
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <remarks/>
        public static bool Deserialize(string input, out TypeTimeSeries obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <remarks/>
        public static TypeTimeSeries Deserialize(string input)
        {
            System.IO.StringReader stream = null;
            try
            {
                stream = new System.IO.StringReader(input);
                return ((TypeTimeSeries)(SerializerXML.Deserialize(System.Xml.XmlReader.Create(stream))));
            }
            finally
            {
                if ((stream != null))
                {
                    stream.Dispose();
                }
            }
        }

        /// <remarks/>
        public static TypeTimeSeries Deserialize(System.IO.Stream s)
        {
            return ((TypeTimeSeries)(SerializerXML.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = default(System.Exception);
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter xmlReader = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                xmlReader = fileInfo.CreateText();
                xmlReader.WriteLine(xmlString);
                xmlReader.Close();
            }
            finally
            {
                if ((xmlReader != null))
                {
                    xmlReader.Dispose();
                }
            }
        }

        /// <remarks/>
        public static bool LoadFromFile(string fileName, out TypeTimeSeries obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <remarks/>
        public static bool LoadFromFile(string fileName, out TypeTimeSeries obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <remarks/>
        public static TypeTimeSeries LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                if ((file != null)) { file.Dispose(); }

                if ((sr != null)) sr.Dispose();
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TimeSpan TimeSpan
        {
            get
            {
                if ((this.timeField.HasValue == true))
                {
                    return TimeSpan.FromSeconds(this.timeField.Value);
                }
                return default(TimeSpan);
            }
            set
            {
                time = value.TotalSeconds;
            }
        }
    }
}
