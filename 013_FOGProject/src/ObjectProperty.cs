/*
 * Base for every property kind: it holds name, data type, current and default value, optional
 * lookup table and value source. The constructor fills Value and DefaultValue with a default for
 * the data type. Each derived constructor then sets ValueSource, so ValueSource is null while the
 * base constructor runs.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project
{
    public abstract class ObjectProperty : IObjectProperty
    {
        protected ObjectProperty(string name, FogObjectPropertyType dataType)
        {
            Name = name;
            DataType = dataType;
            InitializeValuesWithTypeDefaults();
        }
        public string Name
        {
            get;
            private set;
        }
        public FogObjectPropertyType DataType
        {
            get;
            private set;
        }
        public Object DefaultValue
        {
            get;
            set;
        }
        public Object Value
        {
            get;
            set;
        }

        public ILookupTableReference LookupTable
        {
            get;
            set;
        }
        public IPropertyValueSource ValueSource
        {
            get;
            set;
        }
        /// <summary>
        /// Both Value and DefaultValue receive the same boxed default, for example (short)0 for
        /// Short, 0f for Float, DateTime.MinValue for Date and an empty string for String. Data
        /// types outside these cases leave both null.
        /// </summary>
        protected void InitializeValuesWithTypeDefaults()
        {
            object defaultValue = null;
            switch (DataType)
            {
                case FogObjectPropertyType.Boolean:
                    defaultValue = false;
                    break;
                case FogObjectPropertyType.Short:
                    defaultValue = (short)0;
                    break;
                case FogObjectPropertyType.Integer:
                    defaultValue = 0;
                    break;
                case FogObjectPropertyType.Float:
                    defaultValue = 0f;
                    break;
                case FogObjectPropertyType.Double:
                    defaultValue = 0d;
                    break;
                case FogObjectPropertyType.Date:
                    defaultValue = DateTime.MinValue;
                    break;
                case FogObjectPropertyType.String:
                    defaultValue = string.Empty;
                    break;
            }
            Value = defaultValue;
            DefaultValue = defaultValue;
        }
    }
}
