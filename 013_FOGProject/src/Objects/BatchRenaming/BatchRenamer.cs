/*
 * Renames element ids in batches. Pairs of old and new names come either from a tab-separated file
 * picked in a dialog, or are built so each pipe takes the name of its upper manhole. Both routes
 * end in ApplyRenamingOnElement, which validates the pairs into two mappings and then, inside one
 * edit operation, renames the element's id field and every related field that points at it.
 * Renaming runs first to temporary names and then to final ones. Subclasses can hook in after each
 * element is renamed and after the whole run.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities.Quick;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Resources = FOG.Common.Properties.Resources;

namespace FOG.Project.Objects.BatchRenaming
{
    public class BatchRenamer
    {
        /// <summary>
        /// Gives access to elements by internal name, the workspace to edit and the application
        /// window that owns progress dialogs.
        /// </summary>
        protected readonly IFogStructure m_structure;

        public BatchRenamer(IFogStructure structure)
        {
            m_structure = structure;
        }

        public void PerformRename()
        {
            string sFilePath;
            IFogElement fogElement;
            // The chosen path and element are copied out of the dialog before it is disposed.
            using (var dlg = new BatchRenamingParametersForm(m_structure, AvailableElements))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                sFilePath = dlg.FilePath;
                fogElement = dlg.Element;
            }

            if (!File.Exists(sFilePath))
                throw new FogValidationException(string.Format(Resources.FILE_DOES_NOT_EXIST_TEMPLATE, sFilePath));

            // Counts file lines from 1, only for error messages.
            var lineNumber = 1;
            string line;
            List<KeyValuePair<string, string>> readPairs = new List<KeyValuePair<string, string>>();
            using (var streamReader = new StreamReader(sFilePath))
            {
                while ((line = streamReader.ReadLine()) != null)
                {
                    // Only the first two tab-separated columns are used; "A12\tB7\tnote" renames
                    // A12 to B7, and a line with no tab fails.
                    var tokens = line.Split(new[] { "\t" }, StringSplitOptions.None);
                    if (tokens.Length < 2)
                        throw new FogValidationException(string.Format(Resources.LESS_THAN_TWO_COLUMNS_IN_LINE, lineNumber));

                    readPairs.Add(new KeyValuePair<string, string>(tokens[0], tokens[1]));
                    lineNumber++;
                }
            }

            using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
            {
                ApplyRenamingOnElement(fogElement, readPairs.ToArray(), progressBar);
            }
        }

        public void RenamePipesAccordingToUpperManhole()
        {
            var onlyOnSelection = true;

            using (var dlg = new RenamePipeAccordingToUpperManholeForm(m_structure))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                onlyOnSelection = dlg.ApplyOnlyOnSelection;
            }

            using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
            {
                RenamePipesAccordingToUpperManhole(onlyOnSelection, progressBar);
            }
        }

        public void RenamePipesAccordingToUpperManhole(bool applyOnlyOnSelection, IFogProgressBar progressBar)
        {
            var pipeElement = m_structure["Pipe"];
            var qf = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(pipeElement, true, false, "PipeID",
                    "FromManholeID"), string.Empty);

            var pairs = new List<KeyValuePair<string, string>>();
            // Holds every pipe name in the table, not just the selected ones, so a generated name
            // never clashes with any pipe; names picked in the loop are added too.
            var existingNames = GetExistingPipeNames();
            using (var cursor = applyOnlyOnSelection
                ? FOGCursor.MakeSearchCursor(pipeElement.ESRIFeatureLayer, qf, true, CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(pipeElement, qf, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = pipeElement.GetRowValue<string>(row, "PipeID");
                    var upperManhole = pipeElement.GetRowValue<string>(row, "FromManholeID");

                    if (string.IsNullOrEmpty(name))
                        throw new FogValidationException(string.Format(Resources.PIPE_WITH_OID_DOES_NOT_HAVE_A_NAME, row.OID));
                    if (string.IsNullOrEmpty(upperManhole))
                        throw new FogValidationException(string.Format(Resources.PIPE_DOES_NOT_HAVE_AN_UPPER_MANHOLE_SPECIFIED, name, row.OID));

                    // A pipe already named after its manhole, or manhole plus "_" plus an integer,
                    // keeps its name: for manhole M5, "M5" and "M5_2" are skipped, while "M5_x" or
                    // "M5A" are renamed.
                    if (name == upperManhole)
                        continue;

                    if (name.StartsWith(upperManhole))
                    {
                        var remainingString = name.Substring(upperManhole.Length);
                        if (remainingString.Length > 1 && remainingString[0] == '_' && int.TryParse(remainingString.Substring(1), out _))
                            continue;
                    }

                    var newName = upperManhole;
                    var dubIndex = 1;
                    // With M5 and M5_1 already taken, this tries M5, then M5_1, then settles on
                    // M5_2.
                    while (existingNames.Contains(newName))
                        newName = $"{upperManhole}_{dubIndex++}";
                    existingNames.Add(newName);
                    pairs.Add(new KeyValuePair<string, string>(name, newName));
                }
            }

            // Generated pairs go through the same validation and two-pass rename as pairs read
            // from a file.
            ApplyRenamingOnElement(pipeElement, pairs.ToArray(), progressBar);
        }

        /// <summary>
        /// Reads the PipeID of every row in the pipe table, ignoring any selection.
        /// </summary>
        private HashSet<string> GetExistingPipeNames()
        {
            var pipeElement = m_structure["Pipe"];
            var existingNames = new HashSet<string>();
            var qf = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(pipeElement, true, false, "PipeID"),
                string.Empty);
            using (var cursor = FOGCursor.MakeSearchCursor(pipeElement, qf, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = pipeElement.GetRowValue<string>(row, "PipeID");
                    existingNames.Add(name);
                }
            }
            return existingNames;
        }

        /// <summary>
        /// Validation runs before editing starts, so bad pairs are rejected before any row is
        /// touched; the progress bar is split into three shares, one for each pass and one for the
        /// completion hook.
        /// </summary>
        public void ApplyRenamingOnElement(IFogElement element, KeyValuePair<string, string>[] pairs, IFogProgressBar progressBar)
        {
            IDictionary<string, string> firstMapping, secondMapping;
            ValidateMapping(element, pairs, out firstMapping, out secondMapping);
            progressBar.PrepareSimpleTaskSharing(3);

            var fwo = new FogWorkspaceEditingOperation(m_structure.Workspace);
            fwo.StartEditing();
            try
            {
                // First pass renames old ids to either final or temporary names, and the second
                // pass renames the temporaries to final ones. This way a swap such as A→B with B→A
                // never leaves two rows with the same id in between.
                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    RenameIdsForElement(element, firstMapping, childProgressBar);
                }

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    RenameIdsForElement(element, secondMapping, childProgressBar);
                }

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    OnRenamingCompleted(childProgressBar);
                }
                fwo.StopEditing(Resources.BATCH_RENAMING);
            }
            catch (Exception)
            {
                fwo.AbortEditing();
                throw;
            }
        }

        /// <summary>
        /// An empty mapping does nothing. Otherwise progress gets one share for the element's own
        /// rows, one per destination relationship and one for the per-element hook.
        /// </summary>
        private void RenameIdsForElement(IFogElement element, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var toProcess = mapping.Keys.ToArray();
            if (!toProcess.Any())
                return;

            var idField = element.Fields.IDField;
            progressBar.PrepareSimpleTaskSharing(1 + idField.DestinationRelationships.Count() + 1);

            using (var childProgressBar = progressBar.CreateShareCoverer())
            {
                UpdateElement(element, element.Fields.IDFieldName, toProcess, mapping, childProgressBar);
            }

            foreach (var relationship in idField.DestinationRelationships)
            {
                var destinationElement = relationship.DestinationElement as IFogElement;
                if (destinationElement == null)
                    continue;

                var fieldName = relationship.DestinationFieldName;

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    // If the related field is the destination's own id field, that element is
                    // renamed with the same mapping through this method, so the rename also
                    // spreads to its own relationships; otherwise only the referring field is
                    // rewritten.
                    if (fieldName == destinationElement.Fields.IDFieldName)
                    {
                        RenameIdsForElement(destinationElement, mapping, childProgressBar);
                        continue;
                    }

                    UpdateElement(destinationElement, fieldName, toProcess, mapping, childProgressBar);
                }
            }

            using (var childProgressBar = progressBar.CreateShareCoverer())
            {
                OnElementItemsRenamed(element, mapping, childProgressBar);
            }
        }

        /// <summary>
        /// Picks only the rows whose field value is one of the old names, optionally narrowed by an
        /// extra clause, so every value read below is a key of the mapping.
        /// </summary>
        protected void UpdateElement(IFogElement element, string internalFieldName, IEnumerable<string> itemsToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar, string additionalQuery = null)
        {
            var query = FogQueryConstructor.IdFieldInList(element, internalFieldName, itemsToProcess);
            if (additionalQuery != null)
                query = FogQueryConstructor.And(query, additionalQuery);

            var qf = GdbUtils.CreateQueryFilter(string.Empty, query);
            // The number of matching rows sets the progress total.
            progressBar.Initialize(string.Format(Resources.UPDATING_ELEMENT, element.DisplayName), element.ESRITable.RowCount(qf));
            using (var cursor = FOGCursor.MakeUpdateCursor(element.ESRITable, qf))
            {
                foreach (var row in cursor.Rows)
                {
                    var oldName = element.GetRowValue<string>(row, internalFieldName);
                    var newName = mapping[oldName];
                    element.SetRowValue(row, internalFieldName, newName);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Hook for subclasses, called once per element after its rows and related fields are
        /// renamed; it does nothing here.
        /// </summary>
        protected virtual void OnElementItemsRenamed(IFogElement element, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
        }

        protected virtual void OnRenamingCompleted(IFogProgressBar progressBar)
        {
        }

        /// <summary>
        /// Offers line, point, 3D point view and 3D polygon view elements, leaving out
        /// ConnectionLine and any element whose group has a parent group name.
        /// </summary>
        protected virtual IFogElement[] AvailableElements
        {
            get
            {
                var allowedTypes = new List<ObjectClassType>
                {
                    ObjectClassType.Line,
                    ObjectClassType.Point,
                    ObjectClassType.PointView3D,
                    ObjectClassType.PolygonView3D
                };

                var list = new List<IFogElement>();
                foreach (var element in m_structure.Elements)
                {
                    if (element.InternalName == "ConnectionLine")
                        continue;
                    if (!string.IsNullOrEmpty(element.FogObjectGroup?.ParentGroupName))
                        continue;

                    if (allowedTypes.Contains(element.ClassType))
                        list.Add(element);
                }

                return list.ToArray();
            }
        }

        private void ValidateMapping(IFogElement element, KeyValuePair<string, string>[] pairs, out IDictionary<string, string> firstMapping, out IDictionary<string, string> secondMapping)
        {
            firstMapping = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i++)
            {
                var pair = pairs[i];
                // A repeated old name is rejected, and the index plus one is reported; for pairs
                // read from a file this is the line number.
                if (firstMapping.ContainsKey(pair.Key))
                    throw new FogValidationException(string.Format(Resources.BATCH_RENAMING_SECOND_OCCURENCE_OF_FIRST_NAME_FOUND_IN_LINE, pair.Key, i + 1));
                firstMapping[pair.Key] = pair.Value;
            }

            // Each distinct pair must have non-empty old and new names that differ.
            for (int i = 0; i < firstMapping.Count; i++)
            {
                var pair = firstMapping.ElementAt(i);
                if (pair.Key == string.Empty || pair.Value == string.Empty)
                    throw new FogValidationException(string.Format(Resources.BATCH_RENAMING_EMPTY_STRING_FOUND_IN_LINE, i + 1));
                if (pair.Value == pair.Key)
                    throw new FogValidationException(string.Format(Resources.BATCH_RENAMING_NEW_NAME_EQUALS_OLD_NAME_IN_LINE, i + 1));
            }

            var items = new HashSet<string>();
            var idField = element.Fields.IDFieldName;
            // A null filter reads every row; duplicate ids in the table are rejected because one
            // old name could not then pick a single row set.
            using (var cursor = FOGCursor.MakeSearchCursor(element.ESRITable, null, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var id = element.GetRowValue<string>(row, idField);
                    if (items.Contains(id))
                        throw new FogValidationException(string.Format(Resources.BATCH_RENAMING_DUPLICATE_ID_IN_TABLE, id, element.DisplayName));
                    items.Add(id);
                }
            }

            // Old names that are not in the table are dropped without error.
            foreach (var key in firstMapping.Keys.ToArray())
            {
                if (!items.Contains(key))
                    firstMapping.Remove(key);
            }

            // Collects ids that stay unchanged; every new name must differ from them and from the
            // other new names. With table A, B, C, the pair A→C fails because C stays, and A→X
            // with B→X fails on the second X.
            var createdExists = new HashSet<string>();
            foreach (var v in items)
            {
                if (!firstMapping.ContainsKey(v))
                {
                    createdExists.Add(v);
                }
            }

            foreach (var value in firstMapping.Values.ToArray())
            {
                if (createdExists.Contains(value))
                    throw new FogValidationException(string.Format(Resources.BATCH_RENAMING_DUPLICATE_ON_RIGHT_SIDE_TOGHETHER_WITH_EXISTING_IS_NOT_RENAMED, value));
                createdExists.Add(value);
            }

            // A new name that already exists in the table, because another pair frees it, is
            // routed through a GUID cut to the id field's length. For example, A→B with B→A
            // becomes A→g1 and B→g2 in the first pass, then g1→B and g2→A in the second.
            secondMapping = new Dictionary<string, string>();
            for (int i = 0; i < firstMapping.Count; i++)
            {
                var pair = firstMapping.ElementAt(i);
                if (items.Contains(pair.Value))
                {
                    var middle = Guid.NewGuid().ToString();
                    if (middle.Length > element.Fields.IDField.ESRIField.Length)
                        middle = middle.Substring(0, element.Fields.IDField.ESRIField.Length);

                    firstMapping[pair.Key] = middle;
                    secondMapping[middle] = pair.Value;
                }
            }
        }
    }
}
