/*
 * Opens a model database through one EvdaniaSystem and exposes its entities, validation results
 * and spatial extents to the rest of the export/import code. Load and New both record the dataset
 * path before work starts. Load goes through Import, which may first copy the file to a temporary
 * file, then imports it and marks every object accepted. The generic entity methods all read and
 * write through the same system object. The extent methods each build an
 * He7NativeObjectModelExtentEvaluator over this instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;
using Evdania.Business.Framework;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.IO.Logger;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative
{
    /// <summary>
    /// Wraps one EvdaniaSystem that holds the model database. Load and New remember the path and hand
    /// the work to it. After Dispose the system reference is null, so every other member will
    /// throw.
    /// </summary>
    public class He7NativeObjectModel : IHe7NativeObjectModel
    {
        public He7NativeObjectModel()
        {
            // Every instance starts with its own concrete ExtranSystem, which Dispose later closes
            // and disposes.
            ExtranSystem = new Evdania.Extran.Data.DataObjects.ExtranSystem();
            ((Evdania.Extran.Data.DataObjects.ExtranSystem)ExtranSystem).Fehlerkriterien.LaengeInfo = false;
        }

        /// <summary>
        /// The finalizer runs Dispose(false), which only drops the reference and never touches the
        /// database.
        /// </summary>
        ~He7NativeObjectModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Replaces the system the constructor made, so later calls go to the system passed in.
        /// </summary>
        internal void InitializeForTest(EvdaniaSystem system)
        {
            this.ExtranSystem = system;
        }

        protected EvdaniaSystem ExtranSystem { get; private set; }

        private string DatasetPath { get; set; }

        public virtual void Load(string datasetPath, IFogProgressBar progressBar)
        {
            try
            {
                DatasetPath = datasetPath;
                this.Import(DatasetPath);
            }
            catch (FileNotFoundException ex)
            {
                // TryConvert returns null when the exception does not map to the missing-framework
                // case; the bare throw then rethrows the original with its stack trace.
                FogMissingRequiredNetFrameworkException fogException =
                    FogMissingRequiredNetFrameworkException.TryConvert(ex);
                if (fogException != null)
                {
                    throw fogException;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns either the given path or a temporary copy of it, and sets copyFromTmpFile when a
        /// copy was made so the caller can delete it. Errors while reading the version are logged
        /// and swallowed; the version then stays null and the original path is returned.
        /// </summary>
        private static string GetSourceIdbf(string selectedSource, ref bool copyFromTmpFile)
        {
            string returnPath = selectedSource;
            int? largestDbVersion = null;

            var db = new DirectDatabase();
            try
            {
                db.Open(selectedSource);
                // Keeps the smallest DBVersion found: for versions 7, 5 and 9 the value becomes 7,
                // then 5, and 9 is skipped.
                foreach (EvdaniaProgInfo progInfo in db.GetProgInfos())
                {
                    if (largestDbVersion.HasValue && largestDbVersion <= progInfo.DBVersion)
                    {
                        continue;
                    }
                    largestDbVersion = progInfo.DBVersion;
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
            finally
            {
                db.Close();
            }

            // A copy is only made when a version was read and it is below InfoModellDBVersion;
            // with no prog infos or a read error the source is imported in place.
            if (largestDbVersion != null && largestDbVersion.Value < EvdaniaSystem.InfoModellDBVersion)
            {
                returnPath = Path.GetTempFileName();
                // GetTempFileName yields a name ending in .tmp, so for example abc.tmp becomes
                // abc.idbm.
                returnPath = returnPath.Replace(".tmp", ".idbm");

                // File exits
                if (File.Exists(selectedSource))
                {
                    File.Copy(selectedSource, returnPath, true);
                }

                // Set even when the source did not exist and nothing was copied; Import checks
                // File.Exists before importing or deleting.
                copyFromTmpFile = true;
            }

            return returnPath;
        }

        private void Import(string datasetPath)
        {
            // The start notification comes before the version check and copy, and the end
            // notification comes after SetAllAccepted.
            this.ExtranSystem.NotifyImportStartet();

            var deleteTempFile = false;
            var io = new ExtranIOManager();
            io.ExtranSystem = this.ExtranSystem;
            // deleteTempFile is only set to true here, when GetSourceIdbf has made a temporary
            // copy; the user's own file is never deleted.
            var sourceIdbf = GetSourceIdbf(datasetPath, ref deleteTempFile);
            
            if (File.Exists(sourceIdbf))
            {
                // A missing file is skipped without error, so the import still ends with an empty
                // accepted model and a finished notification.
                io.Import.Modelldatenbank(sourceIdbf, null, true);
            }

            if (deleteTempFile && File.Exists(sourceIdbf))
            {
                File.Delete(sourceIdbf);
            }

            this.ExtranSystem.SetAllAccepted();
            this.ExtranSystem.NotifyImportBeendet(false);
        }

        public virtual void New(string datasetPath)
        {
            try
            {
                DatasetPath = datasetPath;
                this.ExtranSystem.NewModelDatabase(DatasetPath, "");
            }
            catch (FileNotFoundException ex)
            {
                FogMissingRequiredNetFrameworkException fogException =
                    FogMissingRequiredNetFrameworkException.TryConvert(ex);
                if (fogException != null)
                {
                    throw fogException;
                }
                throw;
            }
        }

        /// <summary>
        /// Runs full validation first, so the list read from the Validator reflects the current
        /// model. The Select is lazy: the errors are mapped each time the result is enumerated.
        /// </summary>
        public IEnumerable<IHe7NativeObjectModelValidationError> Validate()
        {
            this.ExtranSystem.ValidateAll();
            return this.ExtranSystem.Validator.GetList().Select(validationResult => (IHe7NativeObjectModelValidationError)new He7NativeObjectModelValidationError
            {
                ObjectName = validationResult.Objektname,
                ObjectType = validationResult.Objekttyp,
                Property = validationResult.Property,
                Message = validationResult.Message,
                Category = validationResult.Category,
                Typ = He7NativeObjectModelValidationError.GetMessageType(validationResult.Typ)
            });
        }

        public virtual void Save()
        {
            this.ExtranSystem.SaveModelDatabase();
        }

        public void Close()
        {
            this.ExtranSystem.Close();
        }

        public List<T> GetList<T>() where T : BusinessEntity
        {
            return this.ExtranSystem.GetList<T>();
        }

        /// <summary>
        /// Names that occur more than once come back as a single entry, and subclasses of T are
        /// included.
        /// </summary>
        public HashSet<string> GetAllIds<T>() where T : BusinessEntity
        {
            HashSet<string> output = new HashSet<string>();
            foreach (T item in GetList<T>())
            {
                if (output.Contains(item.Name) == false)
                {
                    output.Add(item.Name);
                }
            }
            return output;
        }

        /// <summary>
        /// Same as GetAllIds, but an item whose runtime type is a subclass of T is left out.
        /// </summary>
        public HashSet<string> GetAllIdsOfExactType<T>() where T : BusinessEntity
        {
            HashSet<string> output = new HashSet<string>();
            foreach (T item in GetList<T>())
            {
                if (item.GetType() != typeof(T))
                {
                    continue;
                }
                if (output.Contains(item.Name) == false)
                {
                    output.Add(item.Name);
                }
            }
            return output;
        }

        public int GetCount<T>() where T : BusinessEntity
        {
            return GetList<T>().Count;
        }

        // returns null if not exists
        public T GetEntity<T>(string id) where T : BusinessEntity
        {
            return ExtranSystem.GetByName<T>(id, false);
        }

        /// <summary>
        /// The entity is created through the system first and named afterwards.
        /// </summary>
        public T CreateEntity<T>(string id) where T : BusinessEntity
        {
            T t = this.CreateEntity<T>();
            t.Name = id;
            return t;
        }

        public T CreateEntity<T>() where T : BusinessEntity
        {
            return this.ExtranSystem.CreateEntity<T>();
        }

        /// <summary>
        /// Does nothing when no entity with that name exists, or when the one found is of a
        /// subclass of T rather than T itself.
        /// </summary>
        public void DeleteEntity<T>(string id) where T : BusinessEntity
        {
            T e = GetEntity<T>(id);
            if (e == null)
            {
                return;
            }

            if (e.GetType() != typeof(T))
            {
                return;
            }
            this.ExtranSystem.Delete((IBusinessEntity)e);
        }

        public IEnvelope GetNetworkDomainExtent()
        {
            var extentEvaluator = new He7NativeObjectModelExtentEvaluator
            {
                ObjectModel = this
            };
            return extentEvaluator.GetNetworkDomainExtent().Extent;
        }

        public IEnvelope GetAreaDomainExtent()
        {
            var extentEvaluator = new He7NativeObjectModelExtentEvaluator
            {
                ObjectModel = this
            };
            return extentEvaluator.GetAreaDomainExtent().Extent;
        }

        /// <summary>
        /// Starts from the area extent, adds the network extent from a second evaluator and
        /// recomputes, so the result covers both domains.
        /// </summary>
        public IEnvelope GetDomainExtent()
        {
            var extentEvaluator = new He7NativeObjectModelExtentEvaluator
            {
                ObjectModel = this
            };
            FeatureClassExtentAnalysisResult analysis = extentEvaluator.GetAreaDomainExtent();
            analysis.AddExtent(GetNetworkDomainExtent());
            analysis.UpdateExtent();
            return analysis.Extent;
        }

        public bool DoValidation
        {
            get { return ExtranSystem.DoValidation; }
            set { ExtranSystem.DoValidation = value; }
        }

        public bool SetReferences
        {
            get { return ExtranSystem.SetReferences; }
            set { ExtranSystem.SetReferences = value; }
        }

        public bool DoRenameCheck
        {
            get { return ExtranSystem.DoRenameCheck; }
            set { ExtranSystem.DoRenameCheck = value; }
        }

        public EvdaniaSystem NativeObjectModel
        {
            get { return this.ExtranSystem; }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// With disposing true, an open database is closed before the system is disposed, and
        /// finalization is suppressed. In both paths the reference ends as null.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing ){
                if(ExtranSystem != null){
                    if(ExtranSystem.ModelDatabaseLoaded){
                        Close();
                    }
                    this.ExtranSystem.Dispose();
                }
                GC.SuppressFinalize(this);
            }
            ExtranSystem = null;
        }
    }
}
