/*
 * Keeps a list of FOGComplexProperty entries with unique names and offers lookup, indexed access,
 * adding and removal. AddProperty calls Contains first, so a name already present is refused,
 * while removal and name lookup act on the first match. Unlike the array collection, the list
 * carries an XmlElement attribute, so it serializes as COMPLEX_PROPERTY elements when this class
 * is serialized directly. Failures are caught and returned as false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using System.Xml.Serialization;


namespace FOG.Common
{
    /// <summary>
    /// FOGComplexProperties implementation
    /// </summary>
    [Serializable]
    public class FOGComplexProperties : IFOGComplexProperties
    {
        public FOGComplexProperties()
        {
            Properties = new List<FOGComplexProperty>();
        }

        [XmlIgnore]
        public int Count
        {
            get { return Properties.Count; }
        }

        public bool Contains(string name)
        {
            try
            {
                return Properties.Any(property => property.Name == name);
            }
            catch (Exception)
            {
            }
            return false;
        }

        public void Clear()
        {
            Properties.Clear();
        }

        public bool RemoveProperty(string propName)
        {
            try
            {
                // Stops after the first match. With names kept unique by AddProperty that is the
                // only match, but entries added straight to Properties may repeat.
                for (int countProp = 0; countProp < Properties.Count; countProp++)
                {
                    if (Properties[countProp] != null && Properties[countProp].Name == propName)
                    {
                        Properties.RemoveAt(countProp);
                        return true;
                    }

                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool AddProperty(IFOGComplexProperty property)
        {
            try
            {
                // A null argument throws on property.Name, and the catch turns that into false.
                if (!Contains(property.Name) && property is FOGComplexProperty)
                {
                    Properties.Add((FOGComplexProperty)property);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public IFOGComplexProperty GetProperty(int index)
        {
            try
            {
                // An out-of-range index returns null instead of throwing.
                return Properties[index];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public IFOGComplexProperty GetPropertyByName(string name)
        {
            try
            {
                foreach (IFOGComplexProperty property in Properties)
                {
                    if (property.Name == name)
                    {
                        return property;
                    }
                }

            }
            catch (Exception)
            {
            }
            return null;
        }

        [XmlElement(typeof(FOGComplexProperty), ElementName = "COMPLEX_PROPERTY")]
        public List<FOGComplexProperty> Properties { get; set; }
    }
}
