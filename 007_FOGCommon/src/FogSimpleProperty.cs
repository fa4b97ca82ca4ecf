/*
 * A named string value with a type attribute, plus typed views that parse or format Value on each
 * access.
 */
using System;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// FogSimpleProperty implementation, class for simple properties
    /// </summary>
    [Serializable]
    public sealed class FogSimpleProperty : IFogSimpleProperty
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlIgnore]
        public bool ValueBool
        {
            get
            {
                // Boolean.Parse accepts True or False in any letter case and throws on other text
                // or on null. The setter writes True or False.
                return Boolean.Parse(Value);
            }
            set
            {
                Value = value.ToString();
            }
        }

        [XmlIgnore]
        public int ValueInt
        {
            get
            {
                // Int32.Parse throws on text such as 4.5 or on null. Setting 42 stores the text
                // 42.
                return Int32.Parse(Value);
            }
            set
            {
                Value = value.ToString();
            }
        }
    }
}
