/*
 * Common base for special field values. Each instance records its kind, and optionally its
 * options, once at construction, and subclasses define the default value, conversion and
 * validation. All of these are left out of XML serialization.
 */
namespace FOG.Project
{
    using global::System.Xml;
    using global::System.Xml.Serialization;

    using FOG.Interfaces;
    public abstract class SpecialFieldValueBase
    {
        #region Properties

        [XmlIgnore]
        public SpecialFieldValueType FieldType
        {
            get;
            private set;
        }

        [XmlIgnore]
        public SpecialFieldOptions FieldOptions
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        protected SpecialFieldValueBase(SpecialFieldValueType type)
        {
            FieldType = type;
        }

        /// <summary>
        /// With the single-argument constructor, FieldOptions stays null.
        /// </summary>
        protected SpecialFieldValueBase(SpecialFieldValueType type, SpecialFieldOptions options) :
            this(type)
        {
            FieldOptions = options;
        }

        #endregion

        #region Methods

        public abstract bool TryConvert(object value, out object resultValue);

        public abstract bool ValidateValue(object value);

        #endregion

        #region Abstract Properties

        [XmlIgnore]
        public abstract object DefaultValue
        {
            get;
            protected set;
        }

        #endregion
    }
}
