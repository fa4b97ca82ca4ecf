using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary {
    /// <summary>
    /// Класс для передачи в конвертер различных параметров для запуска.
    /// </summary>
    internal class He7NativeImportContext : IHe7NativeImportContext, IDisposable {
        /// <summary>
        /// Создает экземпляр класса. 
        /// </summary>
        public He7NativeImportContext() {
            // Создаем пулл фильтров.
            this.FilterPool = new FogQueryFilterPool();
        }
        /// <summary>
        /// Дефолтный деструктор.
        /// </summary>
        ~He7NativeImportContext() {
            // Разрушаем объект.
            this.Dispose(false);
        }

        #region Проперти

        /// <summary>
        /// Значение, определяющее настройки импорта.
        /// </summary>
        internal ImportFromHe7NativeOptions ImportOptions {
            get;
            set;
        }
        public He7NativeImportExportMode ImportMode {
            get {
                // ImportOptions must be assigned before this or MergeGroups and
                // EnabledConverterOptions are read, or they throw NullReferenceException.
                return this.ImportOptions.ImportMode;
            }
        }
        public Boolean MergeGroups {
            get {
                return this.ImportOptions.MergeGroups;
            }
        }
        /// <summary>
        /// Класс отложенного удаления.
        /// </summary>
        public IFogPostponedDeletingTask DeletingTask {
            get;
            set;
        }
        /// <summary>
        /// Класс фильтров.
        /// </summary>
        public IQueryFilterPool FilterPool {
            get;
            // The pool is created once in the constructor and only replaced with null by Dispose.
            // Callers must not use it after disposal.
            private set;
        }
        public ESRI.ArcGIS.Geometry.IEnvelope SourceExtent {
            get;
            set;
        }
        ///<summary>
        /// Включенные в импорт типы объекта.
        ///</summary>
        public IEnumerable<IHeConvertSectionOptions> EnabledConverterOptions {
            get {
                // This follows whichever options object is currently assigned, so replacing
                // ImportOptions changes the enabled sections.
                return this.ImportOptions.SectionOptionsCollection;
            }
        }
        #endregion Проперти

        #region Методы

        /// <summary>
        /// Деструктор.
        /// </summary>
        public void Dispose() {
            // Разрушаем данные.
            this.Dispose(true);
        }
        /// <summary>
        /// Деструктор.
        /// </summary>
        private void Dispose(Boolean disposing) {
            // Если явное освобождение.
            if (disposing) {
                // Если есть.
                if (null != FilterPool) {
                    // Разрушаем.
                    FilterPool.Dispose();
                }
                // Подавляем.
                GC.SuppressFinalize(this);
            }
            // Очищаем.
            this.DeletingTask = null;
            // Nulling the pool makes a repeated Dispose skip it, so it is released at most once.
            // On the finalizer path it is only dropped, not released. DeletingTask is cleared but
            // never disposed here.
            this.FilterPool = null;
        }
        
        #endregion Методы
    }
}
