/*
 * Copies a geodatabase table or feature class into another workspace by recreating its schema
 * there and then copying the rows. Input from or into a file-system workspace is rejected.
 * Datasets that are neither feature classes nor tables are silently ignored. The new dataset takes
 * the source name and clones of its fields other than OID and geometry. A feature class also gets
 * the source shape type and spatial reference. Rows are moved by GdbUtils.ReplaceTableContent
 * without progress reporting.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks.AuxiliaryTools
{
    class CopyPasteGdbDataNaive : IFogCopyPasteGdbData
    {
        public void CopyPasteGeodatabaseData(IDataset sourceDataset, IWorkspace targetWorkspace)
        {
            ValidateInput(sourceDataset, targetWorkspace);
            // A feature class is also a table, so this test must come before the ITable branch.
            // Otherwise feature classes would go down the table path, whose cloned fields hold no
            // geometry.
            if (sourceDataset is IFeatureClass)
            {
                CopyPasteFeatureClassData((IFeatureClass)sourceDataset, targetWorkspace);
            }
            else if (sourceDataset is ITable)
            {
                CopyPasteTableData((ITable)sourceDataset, targetWorkspace);
            }
        }

        private static void ValidateInput(IDataset sourceDataset, IWorkspace targetWorkspace)
        {
            if (sourceDataset.Workspace.Type == esriWorkspaceType.esriFileSystemWorkspace ||
                targetWorkspace.Type == esriWorkspaceType.esriFileSystemWorkspace)
            {
                throw new Exception(Common.Properties.Resources.IN_OR_OUT_DATASET_TYPE_IS_WRONG);
            }
        }

        private void CopyPasteTableData(ITable sourceDataset, IWorkspace targetWorkspace)
        {
            List<IField> clonedFields = CloneNotSystemFields(sourceDataset.Fields);
            ITable createdTable = Common.GdbUtils.CreateTable(targetWorkspace, ((IDataset)sourceDataset).Name, clonedFields);
            Transfer(sourceDataset, createdTable);
        }

        private void CopyPasteFeatureClassData(IFeatureClass sourceDataset, IWorkspace targetWorkspace)
        {
            List<IField> clonedFields = CloneNotSystemFields(sourceDataset.Fields);
            IFeatureClass createdFeatureClass = Common.GdbUtils.CreateFeatureClass(
                targetWorkspace,
                ((IDataset)sourceDataset).Name,
                sourceDataset.ShapeType,
                Common.GdbUtils.GetSpatialReference(sourceDataset),
                clonedFields);
            Transfer((ITable)sourceDataset, (ITable)createdFeatureClass);
        }

        /// <summary>
        /// Fields are cloned rather than reused, so the new dataset gets its own field objects. OID
        /// and geometry fields are skipped; for feature classes, shape type and spatial reference
        /// are passed to CreateFeatureClass separately.
        /// </summary>
        private List<IField> CloneNotSystemFields(IFields fields)
        {
            List<IField> cloned = new List<IField>();
            for (int i = 0; i < fields.FieldCount; i++)
            {
                IField sourcefield = fields.get_Field(i);
                if (sourcefield.Type != esriFieldType.esriFieldTypeOID &&
                    sourcefield.Type != esriFieldType.esriFieldTypeGeometry)
                {
                    cloned.Add((IField)((ESRI.ArcGIS.esriSystem.IClone)sourcefield).Clone());
                }
            }
            return cloned;
        }

        private void Transfer(ITable source, ITable target)
        {
            Common.GdbUtils.ReplaceTableContent(source, target, new Common.ProgressBars.DummyProgressBar());
        }
    }
}
