/*
 * Holds a flat list of FOGArrayProperty entries and offers name lookup, indexed access, adding and
 * removal over it. Every operation reads or changes the one Properties list, which the constructor
 * creates empty. That list is marked XmlIgnore here, so it is written and read through the owning
 * FOGArrayProperty or FogTask rather than through this class. Most methods catch exceptions and
 * answer false or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// FOGArrayProperties implementation, class representing a collection of various properties(FogSimpleProperty, FOGComplexProperty, FOGArrayProperty)
    /// </summary>
    public sealed class FOGArrayProperties : IFOGArrayProperties
    {
        public FOGArrayProperties()
        {
            Properties = new List<FOGArrayProperty>();
        }

        [XmlIgnore]
        public int Count
        {
            get { return Properties.Count; }
        }

        public bool Contains(string Name)
        {
            try
            {
                // Stops at the first match, and any exception raised during the scan is caught
                // below and reported as false.
                return Properties.Any(property => property.Name == Name);
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// add a new property(FOGArrayProperty) to the properties collection
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        public bool AddProperty(IFOGArrayProperty prop)
        {
            try
            {
                // Only the concrete class is stored, so any other IFOGArrayProperty implementation
                // or null gives false. Names are not checked, so several entries may share one
                // name.
                FOGArrayProperty arrayProp = prop as FOGArrayProperty;
                if (arrayProp != null)
                {
                    Properties.Add(arrayProp);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public IFOGArrayProperty GetProperty(int index)
        {
            try
            {
                // An index outside 0..Count-1 throws, and the catch turns that into a null result.
                return Properties[index];
            }
            catch (Exception)
            {
            }
            return null;
        }

        public void Clear()
        {
            Properties.Clear();
        }

        public bool RemoveProperty(string propName)
        {
            try
            {
                // Removes every entry with the name, not just the first, and returns true only if
                // at least one was removed.
                return Properties.RemoveAll(
                           delegate(FOGArrayProperty fogArrayProperty)
                           {
                               return fogArrayProperty != null && fogArrayProperty.Name == propName;
                           }) > 0;

            }
            catch (Exception)
            {
            }
            return false;
        }

        public IEnumerable<IFOGArrayProperty> GetPropertyByName(string name)
        {
            // A deferred query that runs when enumerated, so it sees the list as it is at that
            // moment. It yields every match because names can repeat here.
            return from arrayProp in Properties
                   where arrayProp != null && arrayProp.Name == name
                   select arrayProp;
        }

        [XmlIgnore]
        public List<FOGArrayProperty> Properties { get; set; }
    }
}
