/*
 * A special field value of the Hidden kind that has no default and accepts nothing. DefaultValue
 * is always null, setting it is ignored, and conversion and validation always fail.
 */
namespace FOG.Project
{
    using global::System.Xml;
    using global::System.Xml.Serialization;

    using FOG.Interfaces;
    public sealed class HiddenField : SpecialFieldValueBase
    {
        public HiddenField() : base(SpecialFieldValueType.Hidden) { }

        [XmlIgnore]
        public override object DefaultValue
        {
            get
            {
                return null;
            }
            protected set
            {
                //do NOTHING here
            }
        }

        public override bool TryConvert(object value, out object resultValue)
        {
            resultValue = null;
            return false;
        }

        public override bool ValidateValue(object value)
        {
            return false;
        }
    }
}
