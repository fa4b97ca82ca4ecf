using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using Fields = FOG.Interfaces.StructureConstants.ResultManager;

namespace FOG.Project.Results
{
    /// <summary>
    /// One row of the results manager table: a set of simulation results known to the project.
    /// </summary>
    public class FogResultName : FogObservableRowProvider, IFogResultName
    {
        public FogResultName(IFogRow row)
            : base(row)
        {
        }

        public FogResultName(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
        }

        public int OID
        {
            get { return Row.OID; }
        }

        public string GUID
        {
            get { return Row.GetRowValue<string>(Fields.GUID); }
            set { SetRowValue(Fields.GUID, value, () => GUID); }
        }

        public string Name
        {
            get { return Row.GetRowValue<string>(Fields.NAME); }
            set { SetRowValue(Fields.NAME, value, () => Name); }
        }

        public string SystemName
        {
            get { return Row.GetRowValue<string>(Fields.SYSTEM_NAME); }
            set { SetRowValue(Fields.SYSTEM_NAME, value, () => SystemName); }
        }

        public string ProgName
        {
            get { return Row.GetRowValue<string>(Fields.PROGRAM_NAME); }
            set { SetRowValue(Fields.PROGRAM_NAME, value, () => ProgName); }
        }

        public string Version
        {
            get { return Row.GetRowValue<string>(Fields.VERSION); }
            set { SetRowValue(Fields.VERSION, value, () => Version); }
        }

        /// <summary>
        /// An unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime ImportDate
        {
            get { return Row.GetNullableRowValue<DateTime>(Fields.IMPORT_DATE).GetValueOrDefault(); }
            set { SetRowValue(Fields.IMPORT_DATE, value, () => ImportDate); }
        }

        public string ResultFile
        {
            get { return Row.GetRowValue<string>(Fields.RESULT_FILE); }
            set { SetRowValue(Fields.RESULT_FILE, value, () => ResultFile); }
        }

        public string Remark1
        {
            get { return Row.GetRowValue<string>(Fields.REMARK_1); }
            set { SetRowValue(Fields.REMARK_1, value, () => Remark1); }
        }

        public string Remark2
        {
            get { return Row.GetRowValue<string>(Fields.REMARK_2); }
            set { SetRowValue(Fields.REMARK_2, value, () => Remark2); }
        }

        /// <summary>
        /// A null database value reads as false.
        /// </summary>
        public bool IsCurrent
        {
            get { return Row.GetNullableRowValue<bool>(Fields.CURRENT_RESULT).GetValueOrDefault(); }
            set { SetRowValue(Fields.CURRENT_RESULT, value, () => IsCurrent); }
        }
    }
}
