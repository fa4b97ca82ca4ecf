/*
 * Exports throttle structures into DrosselDO objects. DoExport loads the throttle-curve tabular
 * dataset into m_tabularData, runs the base export, then disposes the items and clears the field.
 * Assign therefore relies on being reached only during base.DoExport. Throttles of tabular type
 * get a water level to flow capacity table, looked up by entity name.
 * He7ParentPipeUpdaterForExport handles the parent pipe links.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов "Дроссель".
    /// </summary>
    internal sealed class He7ThrottleExporter : He7PipeStructureExporter<DrosselDO>
    {
        /// <summary>
        /// Табличные данные переключения дросселей.
        /// </summary>
        private IHe7TabularDataDataset m_tabularData;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7ThrottleExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7ThrottleExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Throttle"];
        }

        /// <summary>
        /// Выполняет выгрузку данных в Native модель.
        /// </summary>
        /// <param name="model">Модель с данными.</param>
        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // A fresh tabular workspace is created and initialized from the structure on each
            // export.
            var tabularDataWorkspace = new He7TabularDataWorkspace();
            tabularDataWorkspace.Initialize(Structure);

            m_tabularData = ((IHe7TabularDataWorkspace)tabularDataWorkspace)[TabularDataTypes.ThrottleCurve];
            m_tabularData.LoadData();

            // After the base export, the items are disposed and the field is nulled, so the loaded
            // curves do not outlive the export.
            base.DoExport(model);
            m_tabularData.Items.Dispose();
            m_tabularData = null;
        }

        protected override IHe7NativeParentUpdaterForExport<DrosselDO> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            return new He7ParentPipeUpdaterForExport<DrosselDO>(Structure);
        }

        protected override void Assign(DrosselDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            // The type is read once. It sets Typ and also decides whether a curve table is
            // attached.
            var typeThrottle = ExportedElement.GetRowValueOrDefault<ThrottleType>(row, "Type");

            // Тип
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7ThrottleType(typeThrottle);
            // Sohlabstand
            entity.Sohlabstand = ExportedElement.GetRowValueOrDefault<double>(row, "BottomLine");
            // Rueckschlagklappe
            entity.Rueckschlagklappe = ExportedElement.GetRowValueOrDefault<bool>(row, "NoReturnFlow");
            // Exponent
            entity.Exponent = ExportedElement.GetNullableRowValue<double>(row, "Exponent");
            // koeffizient
            entity.Koeffizient = ExportedElement.GetNullableRowValue<double>(row, "Coefficient");
            // TypWasserstand
            entity.TypWasserstand = ExportedElement.GetRowValueOrDefault<bool>(row, "RetentionWaterLevel");

            AssignTabularData(entity, typeThrottle);
        }

        private void AssignTabularData(DrosselDO entity, ThrottleType? throttleType)
        {
            // Any non-tabular type, or null, returns early and leaves Tabelle untouched.
            if (throttleType != ThrottleType.Tabular)
            {
                return;
            }

            // The curve is found by the entity's current Name. Without a match, Tabelle is not
            // set.
            var item = m_tabularData.Items.GetById(entity.Name);

            if (item != null)
            {
                // Null points are dropped. Each remaining point becomes a pair of water level and
                // flow capacity, in source order. A non-null point of another type makes Cast
                // throw.
                var values = item.TableValues
                                 .Cast<IHe7ThrottleFlowTabularPoint>()
                                 .Where(point => point is object)
                                 .Select(point => new EvdaniaKeyValuePair<double, double>(point.WaterLevel,
                                                                                       point.FlowCapacity));
                // The query is materialized into a new list assigned to Tabelle.
                entity.Tabelle = new List<EvdaniaKeyValuePair<double, double>>(values);
            }
        }
    }
}
