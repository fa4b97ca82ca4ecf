/*
 * Keeps the in-memory list of longitudinal sections for a project and moves it to and from the
 * project's geodatabase table. Load fills the list from the table. Add, Remove, Clear and the
 * indexer change only the list and each section's IsAdded, IsUpdated and IsDeleted flags. Save
 * then writes those flags to the table in one edit operation: it deletes rows, then updates rows,
 * then inserts rows. The private enumerator, and through it the indexer getter and any foreach,
 * skips sections flagged as deleted. CopyTo and Contains also skip them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    /// <summary>
    /// A deleted section is only flagged here, so it stays in the list until Save removes its row.
    /// Readers must therefore skip flagged entries, and Count is kept as a separate counter instead
    /// of the list's own count.
    /// </summary>
    public sealed class FOGLongitudinalSectionCollection :
        IFogLongitudinalSectionCollection
    {
        #region class private members

        /// <summary>
        /// The {0} placeholder takes the current local time from DateTime.Now in its default string
        /// form, so two sections added within the same second get the same name.
        /// </summary>
        private const string DEFAULT_NEW_SECTION_NAME = "Longitudinal section ({0})";

        /// <summary>
        /// Can be null. Load and Save then do nothing, and EditorDockableWindow returns null.
        /// </summary>
        private readonly IFogProject m_project;
        /// <summary>
        /// Holds deleted-but-unsaved sections as well as live ones, so its Count can be larger than
        /// the collection's Count.
        /// </summary>
        private readonly List<IFogLongitudinalSection> m_sections;
        /// <summary>
        /// Counts the sections that are not flagged as deleted. The add methods and Load raise it,
        /// Remove lowers it, and Clear and InternalClear set it to zero.
        /// </summary>
        private int m_count;

        #endregion
        #region class constructor

        /// <summary>
        /// The list starts empty, and Load must be called to fill it from the table.
        /// </summary>
        public FOGLongitudinalSectionCollection(IFogProject project)
        {
            m_project = project;
            m_sections = new List<IFogLongitudinalSection>();
        }

        #endregion

        #region IFogLongitudinalSectionCollection Members

        #region public methods

        /// <summary>
        /// Adds simple new item, 
        /// but doesn`t save section to the project.
        /// </summary>
        public IFogLongitudinalSection Add()
        {
            // Uses the constructor that takes no OID or GUID from a row, unlike the one Load uses.
            IFogLongitudinalSection section = new FOGLongitudinalSection(m_project);
            section.Name = string.Format(DEFAULT_NEW_SECTION_NAME, DateTime.Now);
            // IsAdded together with a negative OID is what the insert pass of Save looks for.
            section.IsAdded = true;
            section.IsUpdated = false;
            m_sections.Add(section);
            // This overload does not check for duplicates, unlike Add(IFogLongitudinalSection).
            m_count++;
            return section;
        }

        /// <summary>
        /// Adds new item with content object, 
        /// but doesn`t save section to the project
        /// </summary>
        public IFogLongitudinalSection Add(
            IFOGLongitudinalSectionContent sectionObject)
        {
            // Same steps as the parameterless Add, except that the given content object is
            // attached through SectionContent.
            IFogLongitudinalSection section = new FOGLongitudinalSection(m_project);
            section.Name = string.Format(DEFAULT_NEW_SECTION_NAME, DateTime.Now);
            section.SectionContent = sectionObject;
            section.IsAdded = true;
            section.IsUpdated = false;
            m_sections.Add(section);
            m_count++;
            return section;
        }

        #endregion
        #region public properties

        /// <summary>
        /// Provides access to the section with specified identifier
        /// </summary>
        public IFogLongitudinalSection this[string id]
        {
            get
            {
                // Goes through the collection's own enumerator, so sections flagged as deleted are
                // never found here.
                foreach (IFogLongitudinalSection section in this)
                {
                    // Compares the strings by value and returns the first section that matches.
                    if (section.ID == id)
                    {
                        return section;
                    }
                }
                // Returned when no live section has this ID, including when the ID is null.
                return null;
            }
            set
            {
                // Replaces only the first live section with a matching ID. If none matches,
                // nothing changes and nothing is added.
                for (int i = 0; i < m_sections.Count; i++)
                {
                    if (!m_sections[i].IsDeleted &&
                        m_sections[i].ID == id)
                    {
                        // The new value goes into the list as it is: its flags are not set and
                        // m_count stays the same, so Save writes it only if its own flags already
                        // say so.
                        m_sections[i] = value;
                        break;
                    }
                }
            }
        }

        #endregion
        #region private methods

        /// <summary>
        /// Drops every entry, including unsaved additions and deletions. Unlike Clear, it does not
        /// flag anything.
        /// </summary>
        private void InternalClear()
        {
            if (m_sections.Count > 0)
            {
                m_sections.Clear();
                m_count = 0;
            }
        }

        #endregion
        #region public methods

        /// <summary>
        /// Loads longitudinal sections
        /// </summary>
        public void Load()
        {
            // Clearing first makes the list match the table exactly, and any unsaved changes are
            // lost.
            InternalClear();

            if (m_project != null)
            {
                IFogElement element = m_project.Structure[
                    StructureConstants.LongitudinalSections.ELEMENT_NAME];

                // Field positions are looked up once, before the row loop, and each row is then
                // read by these indexes.
                int guidFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.GUID);
                int nameFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.NAME);
                int startFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.START);
                int backSectionGuidFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.BACKGROUND_GUID);
                int backStartFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.BACKGROUND_START);
                int backBaseFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.BACKGROUND_BASE);
                int contentFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.CONTENT);

                int showRefHeightFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.SHOW_REFERENCE_HEIGHT);

                int refHeightFieldIndex = element.Fields.FindESRIIndex(
                    StructureConstants.LongitudinalSections.REFERENCE_HEIGHT);

                // Opens a search cursor with a null filter over the whole table. The using block
                // disposes the cursor even if reading a row throws.
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRITable, null, true))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        string guid = GdbUtils.GetRowValue(row, guidFieldIndex) as string;
                        // Keeps the row's OID, so that Save can later find this row again to
                        // update or delete it.
                        IFogLongitudinalSection section = new FOGLongitudinalSection(row.OID, guid, m_project);
                        section.Name = GdbUtils.GetRowValue(row, nameFieldIndex) as string;
                        section.Start = Convert.ToDouble(GdbUtils.GetRowValue(row, startFieldIndex));
                        section.BackgroundSectionID = GdbUtils.GetRowValue(row, backSectionGuidFieldIndex) as string;
                        section.BackgroundStart = Convert.ToDouble(GdbUtils.GetRowValue(row, backStartFieldIndex));
                        section.BackgroundBase = Convert.ToDouble(GdbUtils.GetRowValue(row, backBaseFieldIndex));
                        // The content column is stored as a blob and held on the section as a
                        // string. Save converts it back with ConvertToBlob.
                        section.Content = FogBlobConverter.ConvertToString(
                            GdbUtils.GetRowValue(row, contentFieldIndex));
                        section.ShowReferenceHeight =
                            GdbUtils.GetRowBoolValue(row, showRefHeightFieldIndex);
                        section.ReferenceHeight = Convert.ToDouble(
                            GdbUtils.GetRowValue(row, refHeightFieldIndex));
                        // Set after all the property setters have run, so a loaded section starts
                        // with no pending update.
                        section.IsUpdated = false;
                        m_sections.Add(section);
                        m_count++;
                    }
                }
            }
        }

        /// <summary>
        /// Saves all sections
        /// </summary>
        public bool Save()
        {
            // Stays false when there is no project, when no section has a pending flag, or when
            // the edit operation fails.
            bool bResult = false;
            if (m_project != null)
            {
                // Looks for any section with a pending flag. If none has one, no edit operation is
                // started and Save returns false.
                int itemPos = m_sections.FindIndex(
                    delegate(IFogLongitudinalSection item)
                    {
                        return (item != null && (item.IsDeleted || item.IsAdded || item.IsUpdated));
                    });
                if (itemPos > -1)
                {
                    // The list and each section's OID and flags as they are before Save, given
                    // back when the edit operation is aborted.
                    List<IFogLongitudinalSection> savedSections = new List<IFogLongitudinalSection>(m_sections);
                    List<Tuple<IFogLongitudinalSection, int, bool, bool, bool>> savedStates = m_sections.FindAll(
                        delegate(IFogLongitudinalSection item) { return item != null; }).ConvertAll(
                        delegate(IFogLongitudinalSection item) { return Tuple.Create(item, item.OID, item.IsAdded, item.IsDeleted, item.IsUpdated); });
                    // Every row change below runs inside this single workspace edit operation.
                    FogWorkspaceEditingOperation _operation =
                        FogWorkspaceEditingOperation.Create(m_project.Structure.Workspace);
                    _operation.StartEditing();
                    try
                    {
                        // The table and field indexes are looked up again here, so Save does not
                        // depend on Load having run.
                        IFogElement element = m_project.Structure[
                            StructureConstants.LongitudinalSections.ELEMENT_NAME];

                        ITable elementTable = element.ESRITable;

                        int guidFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.GUID);
                        int nameFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.NAME);
                        int startFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.START);
                        int backSectionGuidFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.BACKGROUND_GUID);
                        int backStartFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.BACKGROUND_START);
                        int backBaseFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.BACKGROUND_BASE);
                        int contentFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.CONTENT);

                        int showRefHeightFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.SHOW_REFERENCE_HEIGHT);

                        int refHeightFieldIndex = element.Fields.FindESRIIndex(
                            StructureConstants.LongitudinalSections.REFERENCE_HEIGHT);

                        #region delete removed items

                        // Example: A (OID 5, deleted), B (OID 7, updated), C (OID -1, added) and D
                        // (OID -1, added then deleted). This pass deletes row 5 and takes A out of
                        // the list. The next pass rewrites row 7 for B. The insert pass gives C a
                        // new OID. D is written nowhere and stays in the list, still flagged.
                        List<IFogLongitudinalSection> itemsToRemove = m_sections.FindAll(
                            delegate(IFogLongitudinalSection item)
                            {
                                return (item != null && (item.IsDeleted && item.OID > -1));
                            });
                        if (itemsToRemove.Count > 0)
                        {
                            // Goes through every row of the table and compares each one with every
                            // section waiting to be deleted.
                            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(elementTable, null))
                            {
                                foreach (IRow row in cursor.Rows)
                                {
                                    foreach (IFogLongitudinalSection item in itemsToRemove)
                                    {
                                        if (row.OID == item.OID)
                                        {
                                            // The break stops more comparisons once this row has
                                            // been deleted.
                                            cursor.DeleteCurrent();
                                            // Deleted sections leave the list here, before the
                                            // update pass. A section that is both deleted and
                                            // updated is therefore never written back. m_count is
                                            // not changed because Remove or Clear already lowered
                                            // it.
                                            m_sections.Remove(item);
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        #endregion
                        #region update changes
                        
                        // The list variable is reused. In this pass it holds the sections to
                        // update, not the ones to remove.
                        itemsToRemove = m_sections.FindAll(
                            delegate(IFogLongitudinalSection item)
                            {
                                // Only sections that already have a row (OID 0 or higher) can be
                                // updated. An updated section with a negative OID is handled by
                                // the insert pass only if it is also flagged as added.
                                return (item != null && (item.IsUpdated && item.OID > -1));
                            });
                        if (itemsToRemove.Count > 0)
                        {
                            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(elementTable, null))
                            {
                                foreach (IRow row in cursor.Rows)
                                {
                                    foreach (IFogLongitudinalSection item in itemsToRemove)
                                    {
                                        if (row.OID == item.OID)
                                        {
                                            GdbUtils.SetRowValue(row, guidFieldIndex, item.ID);
                                            GdbUtils.SetRowValue(row, nameFieldIndex, item.Name);
                                            GdbUtils.SetRowValue(row, startFieldIndex, item.Start);
                                            GdbUtils.SetRowValue(row, backSectionGuidFieldIndex, item.BackgroundSectionID);
                                            GdbUtils.SetRowValue(row, backStartFieldIndex, item.BackgroundStart);
                                            GdbUtils.SetRowValue(row, backBaseFieldIndex, item.BackgroundBase);
                                            // The content string goes back into the blob column
                                            // through the same converter that Load reads it with.
                                            GdbUtils.SetRowValue(row, contentFieldIndex, FogBlobConverter.ConvertToBlob(item.Content));
                                            GdbUtils.SetRowValue(row, showRefHeightFieldIndex, item.ShowReferenceHeight);
                                            GdbUtils.SetRowValue(row, refHeightFieldIndex, item.ReferenceHeight);
                                            cursor.UpdateCurrent();
                                            // Flags are reset per row, right after UpdateCurrent.
                                            // If a later step throws, the catch block puts them
                                            // back as they were.
                                            item.IsAdded = item.IsDeleted = item.IsUpdated = false;
                                        }
                                    }
                                }
                            }
                        }
                        
                        #endregion
                        #region inserting new items

                        // Only sections with no OID yet (below 0) are inserted. A section that was
                        // added and then deleted has no row and is skipped.
                        itemsToRemove = m_sections.FindAll(
                            delegate(IFogLongitudinalSection item)
                            {
                                return (item != null && (item.IsAdded && !item.IsDeleted && item.OID < 0));
                            });
                        if (itemsToRemove.Count > 0)
                        {
                            // One insert cursor is used for every new section.
                            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(elementTable, true))
                            {
                                // One row buffer is reused for every insert. Each field is set
                                // again before each InsertRow, so no value carries over from the
                                // previous section.
                                IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(elementTable);
                                foreach (IFogLongitudinalSection item in itemsToRemove)
                                {
                                    GdbUtils.SetRowValue(rowBuffer, guidFieldIndex, item.ID);
                                    GdbUtils.SetRowValue(rowBuffer, nameFieldIndex, item.Name);
                                    GdbUtils.SetRowValue(rowBuffer, startFieldIndex, item.Start);
                                    GdbUtils.SetRowValue(rowBuffer, backSectionGuidFieldIndex, item.BackgroundSectionID);
                                    GdbUtils.SetRowValue(rowBuffer, backStartFieldIndex, item.BackgroundStart);
                                    GdbUtils.SetRowValue(rowBuffer, backBaseFieldIndex, item.BackgroundBase);
                                    GdbUtils.SetRowValue(rowBuffer, contentFieldIndex, FogBlobConverter.ConvertToBlob(item.Content));
                                    GdbUtils.SetRowValue(rowBuffer, showRefHeightFieldIndex, item.ShowReferenceHeight);
                                    GdbUtils.SetRowValue(rowBuffer, refHeightFieldIndex, item.ReferenceHeight);
                                    // The OID returned by the insert is stored on the section, so
                                    // the next Save treats it as an existing row for updates and
                                    // deletes.
                                    item.OID = cursor.InsertRow(rowBuffer);
                                    item.IsAdded = item.IsDeleted = item.IsUpdated = false;
                                }
                                // Releases the row buffer as a COM object once the loop has
                                // finished.
                                CommonUtils.ReleaseComObject(rowBuffer);
                            }
                        }
                        
                        #endregion
                        // All three passes run inside one edit operation, so any exception aborts
                        // every delete, update and insert together and Save returns false.
                        // The sections then get back the list, OIDs and flags they had before, so
                        // the next Save writes them again.
                        _operation.StopEditing("Longitudinal sections updating");
                        // True is returned only after StopEditing has completed without throwing.
                        bResult = true;
                    }
                    catch (Exception)
                    {
                        // The exception is swallowed. The caller only sees Save return false.
                        _operation.AbortEditing();
                        m_sections.Clear();
                        m_sections.AddRange(savedSections);
                        foreach (Tuple<IFogLongitudinalSection, int, bool, bool, bool> state in savedStates)
                        {
                            state.Item1.OID = state.Item2;
                            state.Item1.IsAdded = state.Item3;
                            state.Item1.IsDeleted = state.Item4;
                            state.Item1.IsUpdated = state.Item5;
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Gets IDockableWindow object - instance of the section editor dockable window or null
        /// </summary>
        public ESRI.ArcGIS.Framework.IDockableWindow EditorDockableWindow
        {
            get
            {
                try
                {
                    // Any exception here, including one from a null project or from the cast
                    // below, is caught, and the property returns null.
                    ESRI.ArcGIS.Framework.IApplication _ArcMapApplication = m_project.Structure.Extension.Application;
                    ESRI.ArcGIS.esriSystem.UID dockWinID;
                    dockWinID = new ESRI.ArcGIS.esriSystem.UIDClass();
                    // A fixed UID that identifies which dockable window to fetch from the
                    // application.
                    dockWinID.Value = "{7DF5450D-59A4-4b54-8CD8-EB0D1AD552C7}";
                    ESRI.ArcGIS.Framework.IDockableWindow dockableWindow =
                        ((ESRI.ArcGIS.Framework.IDockableWindowManager)_ArcMapApplication).GetDockableWindow(dockWinID);
                    return dockableWindow;
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        #endregion
        #endregion
        #region ICollection<IFogLongitudinalSection> Members

        /// <summary>
        /// Adds new item, but doesn`t add it to the project
        /// </summary>
        /// <param name="item">Item to add</param>
        public void Add(IFogLongitudinalSection item)
        {
            // Ignores null items, items with a null ID, and items already present among the live
            // sections as found by Equals. In these cases nothing changes and no error is raised.
            if (item != null && item.ID != null &&
                !Contains(item))
            {
                // The section is flagged as added even if it already has an OID. The insert pass
                // of Save skips it in that case, because it only inserts sections with a negative
                // OID.
                item.IsAdded = true;
                m_sections.Add(item);
                m_count++;
            }
        }

        /// <summary>
        /// Removes only items from collection, but don`t delete longitudinal section on the disk
        /// </summary>
        public void Clear()
        {
            // Flags every entry instead of emptying the list, so the next Save deletes each stored
            // row. Sections that were never saved are skipped by every pass of Save.
            for (int i = 0; i < m_sections.Count; i++)
            {
                m_sections[i].IsDeleted = true;
            }
            m_count = 0;
        }

        /// <summary>
        /// Tests whether specified item is in the collection
        /// </summary>
        /// <param name="item">Item to test whether it is contained</param>
        /// <returns>Tests whether specified item is in the collection</returns>
        public bool Contains(IFogLongitudinalSection item)
        {
            // Returns false for null without searching the list.
            if (item == null)
            {
                return false;
            }
            for (int i = 0; i < m_sections.Count; i++)
            {
                // Sections flagged as deleted are ignored, so a removed section can be added again
                // through Add.
                if (m_sections[i].IsDeleted == false &&
                    m_sections[i].Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the elements of the ICollection<T> to an Array, 
        /// starting at a particular Array index
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination 
        /// of the elements copied from ICollection<T>. 
        /// The Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(IFogLongitudinalSection[] array, int arrayIndex)
        {
            // Copies only live sections. The number copied therefore matches the live entries, not
            // the size of m_sections.
            List<IFogLongitudinalSection> list = m_sections.FindAll(
                delegate(IFogLongitudinalSection item)
                {
                    return (item != null && item.IsDeleted == false);
                });
            // List.CopyTo throws if the array is null or has too little room after arrayIndex.
            list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements contained in the collection
        /// </summary>
        public int Count
        {
            // Returns the separate counter, not m_sections.Count.
            get { return m_count; }
        }

        /// <summary>
        /// Tests whether collection is readonly
        /// </summary>
        /// <returns>true - if readonly, false - if not.</returns>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes specified item from the collection, but not from the disk.
        /// </summary>
        /// <param name="item">Item to remove</param>
        /// <returns>true - if the item successfully removed, false - if nothing.</returns>
        public bool Remove(IFogLongitudinalSection item)
        {
            // Flags the section as deleted instead of removing it from the list, so Save can still
            // find its OID and delete its row.
            if (item != null)
            {
                // IndexOf finds the item by Equals, so an equal but different object also matches.
                int index = m_sections.IndexOf(item);
                if (index > -1)
                {
                    m_sections[index].IsDeleted = true;
                    m_count--;
                    return true;
                }
            }
            return false;
        }
        public IEnumerator<IFogLongitudinalSection> GetEnumerator()
        {
            // Each call makes a new enumerator over a snapshot of the sections that are live at
            // that moment.
            return new FOGLongitudinalSectionCollectionEnumerator(m_sections);
        }

        #endregion
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form returns the same snapshot enumerator.
            return GetEnumerator();
        }

        #endregion

        #region FOGLongitudinalSectionCollectionEnumerator

        /// <summary>
        /// Works on its own copy of the live sections. Changes made to the collection during a
        /// foreach are not seen, and they do not break the loop.
        /// </summary>
        internal struct FOGLongitudinalSectionCollectionEnumerator : IEnumerator<IFogLongitudinalSection>
        {
            private List<IFogLongitudinalSection> m_sections;
            private IFogLongitudinalSection m_current;
            private int m_index;
            #region class constructors

            /// <summary>
            /// Default class constructor.
            /// </summary>
            internal FOGLongitudinalSectionCollectionEnumerator(List<IFogLongitudinalSection> sections)
            {
                // Builds the snapshot: only sections not flagged as deleted are copied.
                m_sections = new List<IFogLongitudinalSection>();
                for (int i = 0; i < sections.Count; i++)
                {
                    if (!sections[i].IsDeleted)
                    {
                        m_sections.Add(sections[i]);
                    }
                }
                m_current = null;
                // Starts before the first item. Current stays null until MoveNext has been called.
                m_index = 0;
            }

            #endregion

            #region IEnumerator<IFogLongitudinalSection> Members

            public IFogLongitudinalSection Current
            {
                get { return m_current; }
            }

            #endregion
            #region IDisposable Members

            public void Dispose()
            {
                // Empties and drops only this enumerator's own copy. The collection's list is not
                // touched.
                m_sections.Clear();
                m_sections = null;
                m_current = null;
                m_index = -1;
            }

            #endregion
            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                // m_index points at the next item to return, so it runs from 0 up to the
                // snapshot's Count.
                if (m_index < m_sections.Count)
                {
                    m_current = m_sections[m_index];
                    m_index++;
                    return true;
                }
                // Moves past the end, so every later call also returns false until Reset is
                // called.
                m_index = m_sections.Count + 1;
                m_current = null;
                return false;
            }

            public void Reset()
            {
                // Goes back to the start of the same snapshot. Sections added to or removed from
                // the collection since then are not picked up.
                m_current = null;
                m_index = 0;
            }

            #endregion
        }

        #endregion
    }
}
