/*
 * Maps original field names to validated ones, holding them as two index-aligned lists next to the
 * resulting feature class. AddRenamings fills the lists, and FindNextValidatedName walks them with
 * one shared cursor that ResetSearch rewinds.
 */
using System;
using System.Collections.Generic;

namespace FOG.Common.Utilities
{
    public class FeatureClassConstructionResult
    {
        private readonly List<string> m_originalNames = new List<string>();
        private readonly List<string> m_validatedNames = new List<string>();

        private int m_searchIndex = -1;

        public ESRI.ArcGIS.Geodatabase.IFeatureClass FeatureClass { get; set; }

        public void AddRenamings(ESRI.ArcGIS.Geodatabase.IFields originalFields, ESRI.ArcGIS.Geodatabase.IFields validatedFields)
        {
            // The counts are checked before any name is added, so a mismatch leaves both lists
            // aligned.
            if(originalFields.FieldCount != validatedFields.FieldCount)
            {
                throw new ArgumentException("validated fields must contain exactly the same amount of fields as original", "validatedFields");
            }   

            for(int i = 0; i < originalFields.FieldCount; ++i)
            {
                m_originalNames.Add(originalFields.get_Field(i).Name);
                m_validatedNames.Add(validatedFields.get_Field(i).Name);
            }
        }

        /// <summary>
        /// Searches for next validated field name after the current search index or from the beginning since the last reset
        /// </summary>
        /// <param name="originalName"></param>
        /// <returns></returns>
        public string FindNextValidatedName(string originalName)
        {
            // The cursor is shared across names: with originals [A, B, A] mapped to [A1, B, A2],
            // searching A returns A1, then A2, then null until ResetSearch, and searching B after
            // A2 also gives null.
            while(++m_searchIndex < m_originalNames.Count)
            {
                if(m_originalNames[m_searchIndex] == originalName)
                {                     
                    return m_validatedNames[m_searchIndex];
                }
            }
            return null;
        }

        /// <summary>
        /// Sets search index to the minimum value
        /// </summary>
        public void ResetSearch()
        {
           m_searchIndex = -1;
        }
    }
}
