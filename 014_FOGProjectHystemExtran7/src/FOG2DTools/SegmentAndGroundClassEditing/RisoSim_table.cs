using System;
using System.Collections.Generic;
using System.Linq;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RisoSim_table {
    
        private List<TypClass_ground> groundclassesField;
        private List<TypClass_segment> segmentclassesField;

        public RisoSim_table()
        {
            this.segmentclassesField = new List<TypClass_segment>();
            this.groundclassesField = new List<TypClass_ground>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("class", IsNullable=false)]
        public virtual List<TypClass_ground> groundclasses {
            get {
                return this.groundclassesField;
            }
            set {
                this.groundclassesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("class", IsNullable=false)]
        public virtual List<TypClass_segment> segmentclasses {
            get {
                return this.segmentclassesField;
            }
            set {
                this.segmentclassesField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer _serializer;
        /// <remarks/>
        private static System.Xml.Serialization.XmlSerializer SerializerXML {
            get {
                if ((_serializer == null)) {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(RisoSim_table));
                }
                return _serializer;
            }
        }

        public virtual string Serialize() {
            System.IO.StreamReader xmlStream = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings per = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter wr = System.Xml.XmlWriter.Create(memoryStream, per);
                SerializerXML.Serialize(wr, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                xmlStream = new System.IO.StreamReader(memoryStream);
                return xmlStream.ReadToEnd();
            }
            finally {
                if ((xmlStream != null)) {
                    xmlStream.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }

        /// <remarks/>
        public static bool Deserialize(string input, out RisoSim_table obj, out System.Exception exception) {
            exception = null;
            obj = default(RisoSim_table);
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    
        /// <remarks/>
        public static bool Deserialize(string input, out RisoSim_table obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <remarks/>
        public static RisoSim_table Deserialize(string input) {
            System.IO.StringReader stream = null;
            try {
                stream = new System.IO.StringReader(input);
                return ((RisoSim_table)(SerializerXML.Deserialize(System.Xml.XmlReader.Create(stream))));
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
        }

        /// <remarks/>
        public static RisoSim_table Deserialize(System.IO.Stream s) {
            return  ((RisoSim_table) (SerializerXML.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = default(System.Exception);
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter xmlReader = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                xmlReader = fileInfo.CreateText();
                xmlReader.WriteLine(xmlString);
                xmlReader.Close();
            }
            finally {
                if ((xmlReader != null)) {
                    xmlReader.Dispose();
                }
            }
        }

        /// <remarks/>
        public static bool LoadFromFile(string fileName, out RisoSim_table obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <remarks/>
        public static bool LoadFromFile(string fileName, out RisoSim_table obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <remarks/>
        public static RisoSim_table LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TypClass_ground : TypClass {
        
        private List<TypManningByWaterLevel> manning_by_waterlevelField;
    
        private System.Nullable<double> manningField;

        const double tol = 1.0E-05;

        public TypClass_ground() {
            manning_by_waterlevelField = new List<TypManningByWaterLevel>();
        }

        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("manning_by_waterlevel")]
        public virtual List<TypManningByWaterLevel> manning_by_waterlevel {
            get {
                return this.manning_by_waterlevelField;
            }
            set {
                this.manning_by_waterlevelField = value;
            }
        }
      
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual double manning {
            get {
                if ((this.manningField.HasValue == true)) {
                    return this.manningField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.manningField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual bool manningSpecified {
            get {
                return this.manningField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.manningField = new System.Nullable<double>();
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? StricklerValue
        {
            get
            {
                //Das es mehr als einen Stricklerwert gibt, muss der angebotene Wert leer sein.
                if (manning_by_waterlevel.Count > 1) { return null; }

                //wenn es keinen Manningwert gibt, dann gebe ich ebenfalls leer zurück
                if (!manningField.HasValue) { return null; }
                
                //wenn der MAnningwert 0 ist (aufgrund von rundungsungenauigkeiten ein kleiner Bereich um 0)
                //dann darf der Kehrwert auch nicht brechnet werden
                if (!(Math.Abs(manningField.Value) > tol)) { return null; }
                
                return 1 / manning;
            }
            set
            {
                if (value.HasValue && Math.Abs(value.Value) > tol) { manningField = Math.Round(1 / value.Value, 5); }
                else { manningField = null; }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsManningWaterLevelDependent
        {
            get { return manning_by_waterlevel.Count > 0; }
            set
            {
                if (value)
                {
                    var manningTmp = manning;
                    manningSpecified = false;
                    manning_by_waterlevel.Clear();
                    manning_by_waterlevel.Add(new TypManningByWaterLevel() { manning = manningTmp, waterlevel = 0 });
                }
                else
                {

                    manning = manning_by_waterlevel.LastOrDefault()?.manning ?? 0.0125D;
                    manning_by_waterlevel.Clear();
                }
            }
        }
        
                        

        private static System.Xml.Serialization.XmlSerializer _serializer;
        /// <remarks/>
        private static System.Xml.Serialization.XmlSerializer SerializerXML {
            get {
                if ((_serializer == null)) {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(TypClass_ground));
                }
                return _serializer;
            }
        }

        public virtual string Serialize() {
            System.IO.StreamReader xmlStream = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings per = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter wr = System.Xml.XmlWriter.Create(memoryStream, per);
                SerializerXML.Serialize(wr, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                xmlStream = new System.IO.StreamReader(memoryStream);
                return xmlStream.ReadToEnd();
            }
            finally {
                if ((xmlStream != null)) {
                    xmlStream.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }

        /// <remarks/>
        public static bool Deserialize(string input, out TypClass_ground obj, out System.Exception exception) {
            exception = null;
            obj = default(TypClass_ground);
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    
        /// <remarks/>
        public static bool Deserialize(string input, out TypClass_ground obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <remarks/>
        public static TypClass_ground Deserialize(string input) {
            System.IO.StringReader stream = null;
            try {
                stream = new System.IO.StringReader(input);
                return ((TypClass_ground)(SerializerXML.Deserialize(System.Xml.XmlReader.Create(stream))));
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
        }

        /// <remarks/>
        public static TypClass_ground Deserialize(System.IO.Stream s) {
            return  ((TypClass_ground) (SerializerXML.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = default(System.Exception);
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter xmlReader = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                xmlReader = fileInfo.CreateText();
                xmlReader.WriteLine(xmlString);
                xmlReader.Close();
            }
            finally {
                if ((xmlReader != null)) {
                    xmlReader.Dispose();
                }
            }
        }

        /// <remarks/>
        public static bool LoadFromFile(string fileName, out TypClass_ground obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <remarks/>
        public static bool LoadFromFile(string fileName, out TypClass_ground obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <remarks/>
        public static TypClass_ground LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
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
    }
}
