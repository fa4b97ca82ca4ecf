/*
 * Stores name and value pairs as a list of FogSimpleProperty and answers lookups by name or by
 * position. Adding refuses a name already present, so GetPropertyByName, GetValueByName and
 * RemoveProperty each find at most one entry added that way. None of these methods catches
 * exceptions, so a bad index or a null property passed to AddProperty reaches the caller as an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using System.Xml.Serialization;


namespace FOG.Common
{
    /// <summary>
    /// Implementation of FOGSimpleProperties that contains list of simple properties (FogSimpleProperty)
    /// </summary>
    [Serializable]
    public sealed class FOGSimpleProperties : IFOGSimpleProperties
    {
        public FOGSimpleProperties()
        {
            Properties = new List<FogSimpleProperty>();    
        }

        public string GetValueByName(string name)
        {
            // Returns null both when the name is missing and when the entry's Value is null, so
            // callers cannot tell the two cases apart.
            IFogSimpleProperty prop = GetPropertyByName(name);
            if (prop == null)
            {
                return null;
            }
            else return prop.Value;
        }

        #region IFOGSimpleProperties Members

        [XmlIgnore]
        public int Count
        {
            get { return Properties.Count; }
        }

        public bool Contains(string name)
        {
            return Properties.Any(property => property.Name == name);
        }

        public void Clear()
        {
            Properties.Clear();
        }

        public bool RemoveProperty(string propName)
        {
            int index = Properties.FindIndex(p => p != null && p.Name == propName);
            if (index >= 0)
            {
                Properties.RemoveAt(index);
                return true;
            }
            return false;
        }

        public bool AddProperty(IFogSimpleProperty property)
        {
            // Refuses duplicate names and any IFogSimpleProperty that is not the concrete class,
            // returning false in both cases.
            if (Contains(property.Name)==false)
            {
                if (property is FogSimpleProperty)
                {
                    Properties.Add((FogSimpleProperty)property);
                    return true;
                }
            }
            return false;
        }

        public IFogSimpleProperty GetPropertyByName(string propName)
        {
            return Properties.FirstOrDefault(p => p != null && p.Name == propName);
        }

        public string get_PropertyName(int index)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the list, while
            // a null slot gives null.
            if (Properties[index] == null)
            {
                return null;
            }
            else
            {
                return Properties[index].Name;
            }
        }

        public string get_PropertyValue(int index)
        {
            if (Properties[index] == null)
            {
                return null;
            }
            else
            {
                return Properties[index].Value;
            }
        }

        #endregion

        /// <summary>
        /// Serializes as PROPERTY elements only when this class is the serialized object. The
        /// containing classes expose the same list as SIMPLE_PROPERTY elements.
        /// </summary>
        [XmlElement(typeof(FogSimpleProperty), ElementName = "PROPERTY")]
        public List<FogSimpleProperty> Properties { get; set; }
    }
}
