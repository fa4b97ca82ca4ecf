/*
 * Seeds an empty Groundtypes table with a default ground class. All inserts run inside one
 * workspace edit operation. On success that operation is stopped with a resource text, and on any
 * exception it is aborted and the exception rethrown.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.FOG2D
{
    public class GroundClass2D
    {
        #region Methods

        /// <summary>
        /// One default entry: ID 0, the default description resource and a Manning-Strickler
        /// coefficient of 50.
        /// </summary>
        private static List<GroundclassStruct> CreateDefaultGroundClass_2D_List()
        {
            return new List<GroundclassStruct>
                       {
                           new GroundclassStruct (0, Resources.STR_DEFAULTVALUE_DEFAULT, 50)
                       };
        }

        internal static void CreateDefaultGoundClass_2D(IFogStructure structure)
        {
            IFogElement groundTypesElement = structure["Groundtypes"];
            // Rows are inserted only into an empty table, so repeated calls do not add duplicates.
            if (groundTypesElement.IsEmpty)
            {
                FogWorkspaceEditingOperation operation = null;

                try
                {
                    operation = FogWorkspaceEditingOperation.Create(groundTypesElement.Workspace);
                    operation.StartEditing();

                    var table = groundTypesElement.ESRITable;
                    foreach (var groundClass in CreateDefaultGroundClass_2D_List())
                    {
                        // Each row gets its own insert cursor, which is disposed after that row is
                        // inserted.
                        using (var cursor = FOGCursor.MakeInsertCursor(table, false))
                        {
                            var row = GdbUtils.CreateRowBuffer(groundTypesElement.ESRITable);
                            groundTypesElement.SetRowValue(row, "ID", groundClass.Id);
                            groundTypesElement.SetRowValue(row, "Description", groundClass.Description);
                            groundTypesElement.SetRowValue(row, "ManningStricklerCoefficient", groundClass.ManningSticklerCoefficient);
                            // The structure's row updater handles the new row before it is
                            // inserted.
                            structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(row, groundTypesElement.ESRITable);
                            cursor.InsertRow(row);
                        }
                    }
                    operation.StopEditing(Resources.CREATE_DEFAULT_SOILTYPES_2D);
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

        #region Nested type: GroundclassStruct

        /// <summary>
        /// Values for one default ground-class row.
        /// </summary>
        private struct GroundclassStruct
        {
            #region Fields

            internal readonly string Description;
            internal readonly int Id;
            internal readonly double ManningSticklerCoefficient;

            #endregion

            #region Constructors

            public GroundclassStruct(int id, string description, double manningSticklerCoefficient)
            {
                Id = id;
                Description = description;
                ManningSticklerCoefficient = manningSticklerCoefficient;
            }

            #endregion
        }

        #endregion
    }
}
