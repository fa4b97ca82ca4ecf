/*
 * Seeds an empty SegmentClass table with two default segment classes. All inserts run inside one
 * workspace edit operation. On success that operation is stopped with a resource text, and on any
 * exception it is aborted and the exception rethrown. Each row passes through the structure's row
 * updater before its insert cursor writes it.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.FOG2D
{
    public class SegmentClass2D
    {
        #region Methods

        /// <summary>
        /// Two defaults: ID 0, the pervious description, with value 0.0; and ID 1, the impervious
        /// description, with value 10000.0.
        /// </summary>
        private static List<SegementClassStruct> CreateDefaultSegmentClass_List()
        {
            return new List<SegementClassStruct>
                       {
                           new SegementClassStruct (0, Resources.STR_DEFAULTVALUE_PERVIOUS, 0.0),
                           new SegementClassStruct (1, Resources.STR_DEFAULTVALUE_IMPERVIOUS, 10000.0)
                       };
        }

        internal static void CreateDefaultSegmentClasses(IFogStructure structure)
        {
            IFogElement defaultSegmentClassElement = structure["SegmentClass"];
            // Rows are inserted only into an empty table, so an existing user list is never
            // extended.
            if (defaultSegmentClassElement.IsEmpty)
            {
                FogWorkspaceEditingOperation operation = null;
                try
                {
                    operation = FogWorkspaceEditingOperation.Create(defaultSegmentClassElement.Workspace);
                    operation.StartEditing();

                    var table = defaultSegmentClassElement.ESRITable;

                    foreach (var segmentClass in CreateDefaultSegmentClass_List())
                    {
                        // Each row gets its own insert cursor, which is disposed after that row is
                        // inserted.
                        using (var cursor = FOGCursor.MakeInsertCursor(table, false))
                        {
                            var row = GdbUtils.CreateRowBuffer(defaultSegmentClassElement.ESRITable);
                            defaultSegmentClassElement.SetRowValue(row, "ID",
                                                                   segmentClass.Id);
                            defaultSegmentClassElement.SetRowValue(row, "Description",
                                                                   segmentClass.Description);
                            // The struct's overflow height is written to the Value field.
                            defaultSegmentClassElement.SetRowValue(row, "Value",
                                                                   segmentClass.Overflow_Height);
                            // Both default rows get Type 0.
                            defaultSegmentClassElement.SetRowValue(row, "Type",
                                                                   0);
                            structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(row, defaultSegmentClassElement.ESRITable);
                            cursor.InsertRow(row);
                        }
                    }

                    operation.StopEditing(Resources.CREATE_DEFAULT_SEGMENTCLASSES);
                }
                catch (Exception)
                {
                    // The operation is null when Create threw, and then there is nothing to abort.
                    if (operation != null)
                        operation.AbortEditing();
                    throw;
                }
            }
        }

        #endregion

        #region Nested type: SegementClassStruct

        /// <summary>
        /// Values for one default segment-class row.
        /// </summary>
        private struct SegementClassStruct
        {
            #region Fields

            internal readonly string Description;
            internal readonly int Id;
            internal readonly double Overflow_Height;

            #endregion

            #region Constructors

            public SegementClassStruct(int id, string description, double overflowHeight)
            {
                Id = id;
                Description = description;
                Overflow_Height = overflowHeight;
            }

            #endregion
        }

        #endregion
    }
}
