/*
 * Defines XML-serializable classes: a base type with a num attribute, and a segment subtype that
 * adds a list of time_series_tuple elements, a boundarytype attribute and an optional value
 * attribute. XmlInclude on the base lets XmlSerializer write and read the derived types wherever
 * the base type is declared. The value property is paired with valueSpecified, the XmlSerializer
 * convention that decides whether the value attribute is written at all.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypClass_ground))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypClass_segment))]
    public class TypClass {

        private int numField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual int num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TypClass_segment : TypClass {

        /// <summary>
        /// The constructor sets this to an empty list, so a new object reads an empty list rather
        /// than null unless a setter stores null.
        /// </summary>
        private List<TypeTimeSeries> time_series_tupleField;

        private int boundarytypeField;

        /// <summary>
        /// This field is nullable so that an absent value differs from a stored 0. The value
        /// property reads 0 in both cases, and valueSpecified tells them apart.
        /// </summary>
        private System.Nullable<double> valueField;

        public TypClass_segment() {
            time_series_tupleField = new List<TypeTimeSeries>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("time_series_tuple")]
        public virtual List<TypeTimeSeries> time_series_tuple {
            get {
                return this.time_series_tupleField;
            }
            set {
                this.time_series_tupleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual int boundarytype {
            get {
                return this.boundarytypeField;
            }
            set {
                this.boundarytypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual double value {
            get {
                if ((this.valueField.HasValue == true)) {
                    return this.valueField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.valueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual bool valueSpecified {
            get {
                return this.valueField.HasValue;
            }
            set {
                // Setting true does nothing, and only assigning value makes valueSpecified true.
                // Setting false clears the stored value, so value reads 0 again and the attribute
                // is left out.
                if ((value == false)) {
                    this.valueField = new System.Nullable<double>();
                }
            }
        }
    }
}
