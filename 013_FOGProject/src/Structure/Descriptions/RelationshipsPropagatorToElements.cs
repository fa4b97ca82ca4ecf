/*
 * Links relationships into the element and field descriptions they name: each relationship becomes
 * its destination field's Origin and is added to its origin field's destination relationships.
 * Elements are indexed by InternalName first, and duplicate internal names make ToDictionary throw
 * before any relationship is processed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FOG.Project.Structure.Descriptions
{
    class RelationshipsPropagatorToElements
    {
        private Dictionary<string, ElementDescription> m_elementsByName;

        public RelationshipsCollectionDescription Relationships { get; set; }

        public IList<ElementDescription> Elements { get; set; }

        public void Propagate()
        {
            m_elementsByName = Elements.ToDictionary(e => e.InternalName);

            foreach (var relationship in Relationships)
            {
                // All four lookups run before either assignment, so a relationship naming a
                // missing element or field changes nothing; its exception is written to the trace
                // and the loop moves on to the next relationship.
                try
                {
                    ElementDescription originElement = GetElementByName(relationship.OriginElement);
                    ElementDescription destinationElement = GetElementByName(relationship.DestinationElement);

                    FieldDescription originField = GetFieldByName(originElement, relationship.OriginField);
                    FieldDescription destinationField = GetFieldByName(destinationElement, relationship.DestinationField);

                    destinationField.Origin = relationship;

                    originField.AddDestinationRelationship(relationship);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());                 
                }
            }
        }

        private ElementDescription GetElementByName(string elementName)
        {
            ElementDescription element;
            // A null element name makes TryGetValue throw ArgumentNullException, which the
            // caller's catch handles like a missing element.
            if (!m_elementsByName.TryGetValue(elementName, out element))
            {
                throw new Exception(string.Format("Element name {0} is used in relationship but corresponding element does not exist", elementName));
            }

            return element;
        }

        private FieldDescription GetFieldByName(ElementDescription element, string fieldName)
        {
            // Takes the first field whose internal name matches.
            FieldDescription field = element.Fields.Fields.FirstOrDefault(f => f.InternalName == fieldName);
            if (field == null)
            {
                throw new Exception(string.Format("Field name {0}.{1} is used in relationship but corresponding field does not exist in element {0}", element.InternalName, fieldName));
            }

            return field;
        }
    }
}
