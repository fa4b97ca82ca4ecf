/*
 * Project update step for the runoff parameter table Abflussparameter. Every row whose Typ is
 * neither 1 nor 0 has Typ set to He7AreaType.Unsealed and its soil class pointed at one newly
 * added soil class. For Typ 2 and 3 a localized migration note is appended to Kommentar. The new
 * soil class is inserted into Bodenklasse only when at least one row will change. It gets zero
 * infiltration rates and regeneration constant, a Rueckgangskonstante of 1.0, and a name not
 * already in use.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using System;
using System.Collections.Generic;
using System.Linq;


namespace FOG.Project.HystemExtran7.Project.Updater
{
    internal class He7ChangeOldFog73AreaTypesPartiallySealedAndUnsealedTask : ProjectUpdateSubTask
    {
        /// <summary>
        /// Type 2 rows get the partially-sealed migration note.
        /// </summary>
        private const int AreaTypePartiallySealed = 2;
        /// <summary>
        /// Type 3 rows get the natural-area migration note.
        /// </summary>
        private const int AreaTypeNatural = 3;
        /// <summary>
        /// Rows with these type values are excluded from the update query and left untouched.
        /// </summary>
        private static readonly int[] AreaTypeFilter = { 1 , 0 };

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            var runoffParameterTypeDomain = ((IWorkspaceDomains)workspaceName.Workspace).DomainByName["RunoffParameterType"]; //this should validate enum

            var workspaceDatasets = CollectExistingDatasetNames(workspaceName.Workspace);
            const string tname = "Abflussparameter", soilClassTableName = "Bodenklasse";
            const string areaTypeColName = "Typ", soilClassColName = "Bodenklasse", commentColName = "Kommentar";

            IDataset arealTypeDataset, soilClassTableDataset;
            if(!workspaceDatasets.TryGetValue(tname, out arealTypeDataset))
            {
                throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE , tname));
            }
            if(!workspaceDatasets.TryGetValue(soilClassTableName , out soilClassTableDataset))
            {
                throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE , soilClassTableName));
            }

            var arealTypeTable = (ITable)arealTypeDataset;
            var soilClassTable = (ITable)soilClassTableDataset;

            // All three columns are looked up before any write, so a missing column stops the
            // update before anything is changed.
            var areaTypeColIndex = arealTypeTable.FindField(areaTypeColName);
            if(areaTypeColIndex < 0)
            {
                throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CANT_FIND_FIELD , areaTypeColName , tname));
            }
            var soilClassColIndex = arealTypeTable.FindField(soilClassColName);
            if(soilClassColIndex < 0)
            {
                throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CANT_FIND_FIELD , soilClassColName , tname));
            }
            var commentColIndex = arealTypeTable.FindField(commentColName);
            if(commentColIndex < 0)
            {
                throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CANT_FIND_FIELD , commentColName , tname));
            }

            var whereClause = FogQueryConstructor.FieldInList(areaTypeColName , AreaTypeFilter);
            whereClause = FogQueryConstructor.Not(whereClause);
            var query = GdbUtils.CreateQueryFilter(string.Empty , whereClause);

            // With no matching rows it returns before inserting a soil class, so a run with
            // nothing to migrate adds no unused class.
            var totalRowsCount = arealTypeTable.RowCount(query);
            if(totalRowsCount < 1)
            {
                return;
            }

            // The soil class is created once and shared by all updated rows.
            var soilClassNameImpermeable = MakeImpermeableSoilClass(soilClassTable);
            using(var cursor = FOGCursor.MakeUpdateCursor(arealTypeTable , query))
            {
                foreach(var row in cursor.Rows)
                {
                    var areaType = FogValuesConverter.ToInteger(row.Value[areaTypeColIndex], -1);
                    var commentValue = row.Value[commentColIndex];
                    var comment = CommonUtils.IsNull(commentValue) ? string.Empty : (string)commentValue;

                    // A newline is added only when there is existing text and a note will follow,
                    // so a note never starts with an empty line.
                    if(comment != string.Empty)
                    {
                        if(areaType == AreaTypePartiallySealed || areaType == AreaTypeNatural)
                        {
                            comment += Environment.NewLine;
                        }
                    }

                    // Types other than 2 and 3 still pass the query; they are converted to
                    // Unsealed below but get no note.
                    if(areaType == AreaTypePartiallySealed)
                    {
                        comment += Properties.Resources.MIGRATED_PARTIALLY_SEALED_AREA;
                    }
                    if(areaType == AreaTypeNatural)
                    {
                        comment += Properties.Resources.MIGRATED_NATURAL_AREA;
                    }
                    

                    row.Value[commentColIndex] = comment;
                    // Type, soil class and comment are all set before UpdateCurrent, so each row
                    // is written in one update.
                    row.Value[areaTypeColIndex] = He7AreaType.Unsealed;

                    row.Value[soilClassColIndex] = soilClassNameImpermeable;
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Inserts one row into the soil class table with a free name and fixed parameter values,
        /// and returns that name.
        /// </summary>
        private string MakeImpermeableSoilClass(ITable soilClassTable)
        {
            var targetSoilClassName = GetNewSoilClassNameForImpermeableSoilClass(soilClassTable);
            // Every listed column must exist; a missing one raises a validation error before the
            // insert cursor is opened.
            var columnToSet = new KeyValuePair<string, double>[] {
                new KeyValuePair<string, double>( "InfiltrationsrateEnde", 0.0 ),
                new KeyValuePair<string, double>( "InfiltrationsrateAnfang", 0.0 ),
                new KeyValuePair<string, double>( "InfiltrationsrateStart", 0.0 ),
                new KeyValuePair<string, double>( "Regenerationskonstante", 0.0 ),
                new KeyValuePair<string, double>( "Rueckgangskonstante", 1.0 ),
            };

            string targetNameColumnName = "Name";
            var columnIndiciesToSet = new List<KeyValuePair<int, double>>();
            foreach(var colInfo in columnToSet)
            {
                var colInd = soilClassTable.FindField(colInfo.Key);
                if(colInd < 0)
                {
                    throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CANT_FIND_FIELD , colInfo.Key , "Bodenklasse"));
                }
                columnIndiciesToSet.Add(new KeyValuePair<int, double>(colInd , colInfo.Value));
            }
            var targetNameColInd = soilClassTable.FindField(targetNameColumnName);
            if(targetNameColInd < 0)
            {
                throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CANT_FIND_FIELD , targetNameColumnName , "Bodenklasse"));
            }

            using(var insertCursor = FOGCursor.MakeInsertCursor(soilClassTable))
            {
                var row = GdbUtils.CreateRowBuffer(soilClassTable);
                GdbUtils.SetRowValue(row , targetNameColInd , targetSoilClassName);

                foreach(var colValue in columnIndiciesToSet)
                {
                    GdbUtils.SetRowValue(row , colValue.Key , colValue.Value);
                }
                insertCursor.InsertRow(row);
            }
            return targetSoilClassName;
        }

        /// <summary>
        /// Collects all existing soil class names and returns "impermeable" if unused, otherwise
        /// the first free "impermeable_N". For example, with "impermeable" and "impermeable_1"
        /// already present, it returns "impermeable_2".
        /// </summary>
        private string GetNewSoilClassNameForImpermeableSoilClass(ITable soilClassTable)
        {
            var soilClassNameSet = new HashSet<string>();

            var targetNameColumnName = "Name";
            var targetNameColInd = soilClassTable.FindField(targetNameColumnName);
            if(targetNameColInd < 0)
            {
                throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CANT_FIND_FIELD , targetNameColumnName , "Bodenklasse"));
            }

            using(var cursor = FOGCursor.MakeSearchCursor(soilClassTable, null))
            {
                foreach(var row in cursor.Rows)
                {
                    var name = (string)row.Value[targetNameColInd];
                    soilClassNameSet.Add(name);

                    cursor.UpdateCurrent();
                }
            }

            var prefixName = "impermeable";
            if(!soilClassNameSet.Contains(prefixName))
            {
                return prefixName;
            }

            // The counter starts at 1, so the first suffix tried is "_1".
            int misc = 0;
            string newSoilClassName;
            do
            {
                misc++;
                newSoilClassName = string.Format("{0}{1}{2}" , prefixName , "_" , misc);
            }
            while(soilClassNameSet.Contains(newSoilClassName));
            return newSoilClassName;
        }
        public override string TaskName
        {
            get
            {
                return Properties.Resources.UPDATE_OLD_AREA_TYPES;
            }
        }
    }
}
