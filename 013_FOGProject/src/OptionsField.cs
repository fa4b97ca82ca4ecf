/*
 * A special field value of the Options kind that only carries the options passed to the base. It
 * has no default, ignores attempts to set one, and never converts or validates a value.
 */
namespace FOG.Project
{
    using global::System.Xml;
    using global::System.Xml.Serialization;

    using FOG.Interfaces;
    public sealed class OptionsField : SpecialFieldValueBase
    {
        public OptionsField(SpecialFieldOptions options) : base(SpecialFieldValueType.Options, options)
        {
        }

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
