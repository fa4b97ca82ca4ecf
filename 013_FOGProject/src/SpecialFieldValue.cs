using System;

namespace FOG.Project
{
    using global::System.Xml.Serialization;

    using FOG.Interfaces;

    /// <summary>
    /// A special field value of type T with a default; a value is valid when it is a T, and other
    /// values are converted to T where they can be.
    /// </summary>
    public class SpecialFieldValue<T> : SpecialFieldValueBase
    {
        public SpecialFieldValue(T defaultValue, SpecialFieldValueType type)
            : base(type)
        {
            DefaultValue = defaultValue;
        }

        [XmlIgnore]
        public override object DefaultValue
        {
            get;
            protected set;
        }

        public override bool TryConvert(object value, out object resultValue)
        {
            try
            {
                object preparedValue = value is IDisplayedValue ? ((IDisplayedValue)value).Value : value;
                resultValue = preparedValue is T ? preparedValue : Convert.ChangeType(preparedValue, typeof(T));
                return true;
            }
            catch
            {
                resultValue = null;
                return false;
            }
        }

        public override bool ValidateValue(object value)
        {
            return value is T;
        }
    }
}
