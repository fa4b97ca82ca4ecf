/*
 * Finds areas where features of an overlap rule's feature classes overlap and turns each area into
 * a topology error. Validate checks the rule and calls ValidateAreaNoOverlap. That method builds
 * one participant per feature class, with a filter on the current extent, and runs a reused
 * overlap finder over every pair of participants, including each class paired with itself. The
 * finder uses the shared intersection constructor to run a self-intersection or a two-class
 * intersection and turns each result row into single-part errors that carry the OIDs involved. The
 * raw errors then pass through a chain of generations, which moves area shared by two errors into
 * a new combined error and removes it from both. Pieces smaller than MinimumErrorArea are dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Common.Properties;
using FOG.Common.Utilities;

namespace FOG.Project.Topology.Validators
{
    /// <summary>
    /// Checks that features of the rule's classes do not overlap, either within one class or
    /// between two classes, and adds one error for each remaining overlap piece.
    /// </summary>
    public sealed class FogTopologyOverlapRuleValidator : FogTopologyRuleValidator
    {
        /// <summary>
        /// The constructor is handed to the base and reused for every pair check;
        /// ValidateAreaNoOverlap sets its attribute joining and output geometry on each run.
        /// </summary>
        public FogTopologyOverlapRuleValidator(IQuickIntersectionClassConstructor intersectionConstructor)
            : base(intersectionConstructor)
        {

        }

        /// <summary>
        /// Rule must be set and must be an IFogTopologyOverlapRule, otherwise
        /// InvalidOperationException is thrown before Initialize is called.
        /// </summary>
        public override void Validate()
        {
            var rule = Rule;
            if (rule == null)
                throw new InvalidOperationException("Rule is not specified");
            var overlapRule = rule as IFogTopologyOverlapRule;
            if (overlapRule == null)
                throw new InvalidOperationException("Rule must be of IFogTopologyOverlapRule type");

            // Initialize runs only after both rule checks have passed and before any class is
            // read.
            Initialize();

            ValidateAreaNoOverlap(overlapRule);
        }

        private void ValidateAreaNoOverlap(IFogTopologyOverlapRule rule)
        {
            // Classes whose FeatureClass is null are dropped here; when none remain,
            // ThrowNullFeatureClassesException is called with the rule name.
            var topologyFeatureClasses = rule.TopologyFeatureClasses.Where(topoFeatureClass => topoFeatureClass.FeatureClass != null).ToList();
            if (!topologyFeatureClasses.Any())
                ThrowNullFeatureClassesException(rule.Name);

            // Each class becomes a participant in four steps: read its spatial reference, project
            // the current extent into it, build an intersects filter on the class shape field from
            // that projected extent, and keep the class with its filter. When the projected extent
            // is null or empty, no filter is built and the participant's Filter stays null.
            var participants = topologyFeatureClasses.Select(topologyFeatureClass => new
            {
                topologyFeatureClass,
                featureClass = topologyFeatureClass.FeatureClass
            })
             .Select(b => new
             {
                 b,
                 featureClassSpatialReference = b.featureClass.GetSpatialReference()
             })
             .Select(b => new
             {
                 b,
                 currentExtent = CurrentExtent.CopyAndProject(b.featureClassSpatialReference)
             })
             .Select(b => new
             {
                 b,
                 queryFilter = b.currentExtent.IsNullOrEmpty()
                     ? null
                     : new SpatialFilterClass()
                     {
                         Geometry = b.currentExtent,
                         GeometryField = b.b.b.featureClass.ShapeFieldName,
                         SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects
                     }
             })
             .Select(b => new ValidationParticipantClass()
             {
                 TopologyClass = b.b.b.b.topologyFeatureClass,
                 Filter = b.queryFilter
             })
             .ToArray();

            // One progress share is taken for each outer loop iteration and one for
            // post-processing, and one more share is reserved on top; with 3 participants that is
            // 5 shares.
            var progressCount = participants.Length + 2;

            // Shares are prepared on the dialog before any coverer is created from it.
            ProgressDialog.PrepareSimpleTaskSharing(progressCount);

            var overlapErrorsBeforeProcess = new List<FogTopologyError>();
            // The intersection output only needs the source OIDs, which are what the finders read
            // back; output geometry keeps the input type.
            IntersectionConstructor.AttributeJoiningPolicy = QuickIntersectionAttributes.OnlyOid;
            IntersectionConstructor.OutputGeometryType = QuickIntersectionOutputGeometry.SameAsInput;

            // One finder is reused for every pair; its progress bar and both participants are
            // reassigned before each call.
            var overlapFinder = new FlexibleOverlapFinder()
            {
                IntersectionConstructor = IntersectionConstructor,
                Rule = rule
            };
            // The inner index starts at i, so each class is checked once against itself and once
            // against every later class. With 3 participants there are 6 checks: (0,0), (0,1),
            // (0,2), (1,1), (1,2), (2,2).
            for (var i = 0; i < participants.Length; ++i)
            {
                using (var progress = this.ProgressDialog.CreateShareCoverer())
                {
                    // The message shows the rule name and, on a new line, the class that is paired
                    // with the others in this iteration.
                    progress.Message = rule.Name + Environment.NewLine + FogTopologyFeatureClass.GetFeatureClassName(participants[i].TopologyClass.FeatureClass);
                    // The inner loop makes participants.Length - i checks, and one share more is
                    // prepared. With 3 participants and i = 0 that is 4 shares for the checks
                    // (0,0), (0,1) and (0,2).
                    progress.PrepareSimpleTaskSharing(participants.Length - i + 1);

                    for (var j = i; j < participants.Length; ++j)
                    {
                        using (var progressCoverer = progress.CreateShareCoverer())
                        {
                            overlapFinder.ProgressBar = progressCoverer;
                            overlapFinder.Participant1 = participants[i];
                            // When j equals i, both properties hold the same participant object,
                            // which makes the finder run the single-class check.
                            overlapFinder.Participant2 = participants[j];

                            var overlapErrors = overlapFinder.CheckForOverlappingsBetweenClasses();
                            // Errors from all pairs are collected before any processing, so
                            // overlaps found by different pair checks can be compared with each
                            // other.
                            overlapErrorsBeforeProcess.AddRange(overlapErrors);
                        }
                    }
                }
            }
            // Returning here skips the post-processing share and leaves Errors unchanged.
            if (overlapErrorsBeforeProcess.Count == 0)
                return;

            using (var progress = this.ProgressDialog.CreateShareCoverer())
            {
                // The post-processing progress has a single step.
                progress.Initialize(rule.Name, 1);
                // The processor builds the main generation from the raw errors. Run splits shared
                // areas into later generations, and GetProcessed yields the remaining pieces of
                // every generation in order.
                var overlapProcessor = new OverlapErrorsProcessor(overlapErrorsBeforeProcess);
                overlapProcessor.Run();
                var overlapErrors = overlapProcessor.GetProcessed();

                foreach (var error in overlapErrors)
                {
                    // The cast expects every shape to implement IArea. Pieces smaller than
                    // MinimumErrorArea are not added to Errors.
                    if (((IArea)error.Shape).Area < MinimumErrorArea)
                        continue;
                    Errors.Add(error);
                }
            }

        }

        /// <summary>
        /// Pairs a topology class with the spatial filter built for it; Filter is null when the
        /// projected current extent was empty.
        /// </summary>
        private class ValidationParticipantClass
        {
            public IFogTopologyFeatureClass TopologyClass { get; set; }
            public IQueryFilter Filter { get; set; }
        }

        /// <summary>
        /// Wraps the first generation of errors. Run must be called before GetProcessed, because
        /// the split geometries only exist after processing.
        /// </summary>
        private class OverlapErrorsProcessor
        {
            private readonly Generation m_mainGeneration;

            public OverlapErrorsProcessor(IList<FogTopologyError> topologyErrorList)
            {
                // The main generation mixes each error's shape hash into its id. Raw errors over
                // the same OIDs but with different shape hashes therefore get distinct keys.
                m_mainGeneration = new Generation(topologyErrorList, true);
            }

            public void Run()
            {
                m_mainGeneration.ProcessRegisteredTopologyErrors();
            }

            /// <summary>
            /// Yields nothing when the main generation has no errors.
            /// </summary>
            public IEnumerable<FogTopologyError> GetProcessed()
            {
                if (m_mainGeneration == null) yield break;

                if (m_mainGeneration.IsEmpty)
                    yield break;

                // Walks the chain of generations: yield this generation's errors, then move to the
                // next one. The walk stops when there is no next generation or the next one is
                // empty.
                var gen = m_mainGeneration;
                do
                {
                    foreach (FogTopologyError info in gen.GetTopologyErrors())
                        yield return info;

                    if (!gen.HasNextGeneration)
                        break;
                    gen = gen.NextGeneration;
                } while (!(gen.IsEmpty));
            }

            /// <summary>
            /// A Generation holds errors keyed by TopologyErrorId. Processing compares each pair of
            /// its errors, registers their shared area as a combined error in the next generation
            /// and subtracts that area from both errors. The next generation is then processed the
            /// same way, so depth grows until a generation creates no new overlaps.
            /// </summary>
            private class Generation
            {
                /// <summary>
                /// Keys are unique: adding an error whose id equals one already present makes the
                /// KeyedCollection throw ArgumentException.
                /// </summary>
                private readonly TopologyErrorCollection m_topologyErrors = new TopologyErrorCollection();

                private Generation()
                {

                }

                /// <summary>
                /// Registers every error with an id built according to includeGeometryToHash. Later
                /// generations are created through the private constructor, so their ids leave the
                /// geometry out.
                /// </summary>
                public Generation(IEnumerable<FogTopologyError> errorList, bool includeGeometryToHash)
                    : this()
                {
                    IncludeGeometryToHash = includeGeometryToHash;
                    foreach (var error in errorList)
                    {
                        Register(error);
                    }
                }

                /// <summary>
                /// Set only during processing, when the first overlap of this generation is found.
                /// </summary>
                public Generation NextGeneration { get; private set; }

                public bool HasNextGeneration
                {
                    get
                    {
                        return NextGeneration != null;
                    }
                }

                /// <summary>
                /// Empty means no error was registered, regardless of whether the registered
                /// geometries have been reduced to nothing.
                /// </summary>
                public bool IsEmpty
                {
                    get
                    {
                        return m_topologyErrors.Count == 0;
                    }
                }

                /// <summary>
                /// True only for the main generation; decides whether Register(FogTopologyError)
                /// includes the shape hash in the id.
                /// </summary>
                private bool IncludeGeometryToHash { get; }

                private void Register(FogTopologyError topologyError)
                {
                    Register(topologyError, TopologyErrorId.Create(topologyError, IncludeGeometryToHash));
                }

                /// <summary>
                /// Used directly when the combined id was already computed during processing, so it
                /// is not built a second time.
                /// </summary>
                private void Register(FogTopologyError topologyError, TopologyErrorId topologyErrorId)
                {
                    var errorInfo = new TopologyErrorInfo(topologyError, topologyErrorId);
                    m_topologyErrors.Add(errorInfo);
                }

                public void ProcessRegisteredTopologyErrors()
                {
                    // With zero or one error there is no pair to compare, and no next generation
                    // is created.
                    if (m_topologyErrors.Count <= 1)
                        return;

                    // маем справу з проекцією, що за замовчуванням, з якою геометрія існує в БД
                    // отже, має бути можлива ситуація незбігу помилок через неточність
                    // для цього я утворюю обмежений диференційний розрахунок з допомогою деталізованої проекції
                    var differenceCalculator = new MultiprecisionDifferenceCalculator();
                    // One calculator is shared by the splitter and by the direct differences taken
                    // when a combined error already exists.
                    var splitter = new TopologyErrorShapeSplitter(differenceCalculator);

                    for (var i = 0; i < m_topologyErrors.Count; ++i)
                    {
                        var item1 = m_topologyErrors[i];
                        // An error whose remaining geometry has already become empty through
                        // earlier splits has no area left to share, so all its pairs are skipped.
                        if (IsModifiedGeometryEmpty(item1.Id))
                            continue;
                        for (var j = i + 1; j < m_topologyErrors.Count; ++j)
                        {
                            var item2 = m_topologyErrors[j];

                            //перетворення помилки
                            FogTopologyError error = null;
                            TopologyErrorId errorId = null;
                            // The combined id is only checked once a next generation exists. Ids
                            // there are built from OIDs alone, so the lookup finds any earlier
                            // combined error with the same OID groups, whatever its shape.
                            if (HasNextGeneration)
                            {
                                // The combined error carries the OID groups of both errors, first
                                // those of item1 and then those of item2.
                                error = new FogTopologyError();

                                foreach (var info in item1.Error.OidsGroupedByTopologyClass)
                                    error.AddInvolvedOidsOfClass(info.Key, info);

                                foreach (var info in item2.Error.OidsGroupedByTopologyClass)
                                    error.AddInvolvedOidsOfClass(info.Key, info);

                                errorId = TopologyErrorId.Create(error, false);

                                // якщо ця помилка вже була виправлена
                                if (NextGeneration.m_topologyErrors.Contains(errorId))
                                {
                                    // проставляємо виправлення в наявні
                                    var fixedItem = NextGeneration.m_topologyErrors[errorId];
                                    // The area already moved into that combined error is
                                    // subtracted from both errors instead of intersecting them
                                    // again. An error whose geometry is already empty keeps its
                                    // empty geometry.
                                    if (!item1.ModifiedGeometry.IsEmpty)
                                        item1.ModifiedGeometry = differenceCalculator.Difference(item1.ModifiedGeometry, fixedItem.ModifiedGeometry);
                                    if (!item2.ModifiedGeometry.IsEmpty)
                                        item2.ModifiedGeometry = differenceCalculator.Difference(item2.ModifiedGeometry, fixedItem.ModifiedGeometry);

                                    // No new error is registered for this pair, because its
                                    // combined error already exists in the next generation.
                                    continue;
                                }
                            }

                            // The splitter intersects the original shapes of both errors and
                            // removes that overlap from their modified geometries. NewError stays
                            // null when the shapes do not overlap or every attempt fails.
                            splitter.Process(item1, item2);
                            if (!splitter.NewError.IsNullOrEmpty())
                            {
                                // Without a next generation the combined error has not been built
                                // yet, so it is built here in the same way, and errorId stays
                                // null.
                                if (error == null)
                                {
                                    // конструюємо ID основроі помилки, якщо це не зроблено
                                    error = new FogTopologyError();
                                    foreach (var info in item1.Error.OidsGroupedByTopologyClass)
                                        error.AddInvolvedOidsOfClass(info.Key, info);

                                    foreach (var info in item2.Error.OidsGroupedByTopologyClass)
                                        error.AddInvolvedOidsOfClass(info.Key, info);
                                }
                                // The new error takes the first error's rule and the overlap as
                                // its shape.
                                error.Rule = item1.Error.Rule;
                                error.Shape = splitter.NewError;
                                // прописуємо нові геометрії
                                if (!item1.ModifiedGeometry.IsEmpty)
                                    item1.ModifiedGeometry = splitter.Result1;
                                // As for the first error, an already empty geometry is not
                                // replaced by the splitter result.
                                if (!item2.ModifiedGeometry.IsEmpty)
                                    item2.ModifiedGeometry = splitter.Result2;

                                // якщо ми ще не створили далі йдуче покоління помилок
                                if (!HasNextGeneration)
                                    NextGeneration = new Generation();

                                // реєструємо нову помилку у майбутньому поколінні
                                if (errorId == null)
                                    NextGeneration.Register(error);
                                else
                                    NextGeneration.Register(error, errorId);
                            }
                        }
                    }

                    // Recursion: the combined errors are compared among themselves, which may
                    // create a further generation. It stops when a generation has at most one
                    // error or finds no overlap.
                    if (HasNextGeneration && !NextGeneration.IsEmpty)
                        NextGeneration.ProcessRegisteredTopologyErrors();
                }

                /// <summary>
                /// Writes each remaining modified geometry back into its error's Shape before
                /// yielding it, so the FogTopologyError objects themselves are changed. Errors
                /// whose modified geometry is null or empty are skipped.
                /// </summary>
                public IEnumerable<FogTopologyError> GetTopologyErrors()
                {
                    foreach (var error in m_topologyErrors)
                    {
                        if (!error.ModifiedGeometry.IsNullOrEmpty())
                        {
                            error.Error.Shape = error.ModifiedGeometry;
                            yield return error.Error;
                        }
                    }
                }

                /// <summary>
                /// Looks the item up again by its id, so the geometry checked is the current one of
                /// that collection entry.
                /// </summary>
                private bool IsModifiedGeometryEmpty(TopologyErrorId topologyErrorId)
                {
                    return m_topologyErrors[topologyErrorId].ModifiedGeometry.IsEmpty;
                }

                /// <summary>
                /// Ідентифікатор помилки
                /// </summary>
                private class TopologyErrorId : IEquatable<TopologyErrorId>
                {
                    // сара інформація про помилку
                    private ILookup<IFogTopologyFeatureClass, int> m_errorData;
                    // хеш-код, щоб умовно упростити порівняння
                    private int m_hashCode;

                    private TopologyErrorId()
                    {
                    }

                    /// <summary>
                    /// An object that is not a TopologyErrorId becomes null through the as cast,
                    /// which the typed Equals treats as unequal.
                    /// </summary>
                    public override bool Equals(object obj)
                    {
                        return Equals(obj as TopologyErrorId);
                    }

                    public override int GetHashCode()
                    {
                        return m_hashCode;
                    }

                    /// <summary>
                    /// Equality is decided first by the precomputed hash, so a different hash means
                    /// unequal at once. After that, the OID group of each class is compared.
                    /// </summary>
                    public bool Equals(TopologyErrorId other)
                    {
                        if (other == null)
                            return false;
                        if (ReferenceEquals(this, other))
                            return true;
                        if (m_hashCode != other.m_hashCode)
                            return false;

                        if (m_errorData.Count == other.m_errorData.Count)
                            foreach (var info1 in m_errorData)
                            {
                                // Each class of this id must also appear in the other id, with the
                                // same OIDs in any order.
                                if (other.m_errorData.Contains(info1.Key))
                                {
                                    var info2 = other.m_errorData[info1.Key];
                                    if (!Equal(info1, info2))
                                        return false;
                                }
                                else
                                    return false;
                            }

                        return true;
                    }

                    /// <summary>
                    /// Builds the id from the error's OID groups and a hash over them. The hash
                    /// starts from the group count, is XORed with the shape hash when
                    /// includeGeometry is set and a shape exists, and then with one value per
                    /// class. Each class value is the hash of the class name XORed with each of its
                    /// OIDs. Example with geometry left out and one class whose name hashes to h,
                    /// with OIDs 5 and 9: hash = 1 ^ (h ^ 5 ^ 9). Because XOR ignores order, the
                    /// same OIDs in another order give the same hash.
                    /// </summary>
                    public static TopologyErrorId Create(FogTopologyError error, bool includeGeometry)
                    {
                        // Null errors and errors without OID groups are rejected, because the id
                        // has nothing else to compare.
                        if (error == null)
                            throw new ArgumentNullException("error");
                        if (error.OidsGroupedByTopologyClass == null)
                            throw new ArgumentException("Topology error does not contain an information about features");

                        var result = new TopologyErrorId()
                        {
                            m_errorData = error.OidsGroupedByTopologyClass,
                        };

                        var hash = error.OidsGroupedByTopologyClass.Count;
                        if (includeGeometry && error.Shape != null)
                            hash ^= error.Shape.GetHashCode();

                        foreach (var info in error.OidsGroupedByTopologyClass)
                        {
                            // назва класу
                            var subhash = GetFeatureClassName(info.Key).GetHashCode();
                            // всі ObjectID цього класу
                            foreach (var i in info)
                                subhash ^= i;
                            // поєднуємо із загальним hash
                            hash ^= subhash;
                        }
                        result.m_hashCode = hash;

                        return result;
                    }

                    /// <summary>
                    /// A null class contributes the hash of an empty string.
                    /// </summary>
                    private static string GetFeatureClassName(IFogTopologyFeatureClass topologyFeatureClass)
                    {
                        if (topologyFeatureClass != null)
                            return topologyFeatureClass.FeatureClass.GetFeatureClassName();
                        return string.Empty;
                    }

                    /// <summary>
                    /// Compares two OID sequences by count and membership, so their order does not
                    /// matter; Count and Contains each enumerate the sequences.
                    /// </summary>
                    private static bool Equal(IEnumerable<int> first, IEnumerable<int> second)
                    {
                        if (first.Count() != second.Count())
                            return false;

                        foreach (var i1 in first)
                        {
                            if (!second.Contains(i1))
                                return false;
                        }

                        return true;
                    }
                }

                /// <summary>
                /// Інформація про помилку
                /// </summary>
                private class TopologyErrorInfo
                {
                    // нова геометрія поетапна
                    private IGeometry m_modifiedGeometry;

                    /// <summary>
                    /// The modified geometry is not set here; it is filled on first read.
                    /// </summary>
                    public TopologyErrorInfo(FogTopologyError error, TopologyErrorId errorId)
                    {
                        Error = error;
                        Id = errorId;
                    }

                    public TopologyErrorId Id { get; }

                    public FogTopologyError Error { get; }

                    /// <summary>
                    /// The first read fills the field from GeometryUtils.CreateCopy of Error.Shape.
                    /// Later differences replace this field, and Error.Shape is only overwritten
                    /// when GetTopologyErrors writes it back. Setting null throws
                    /// ArgumentNullException, so an error without geometry must be represented by
                    /// an empty geometry.
                    /// </summary>
                    public IGeometry ModifiedGeometry
                    {
                        get
                        {
                            if (m_modifiedGeometry == null)
                                m_modifiedGeometry = GeometryUtils.CreateCopy<IGeometry>(Error.Shape);
                            return m_modifiedGeometry;
                        }
                        set
                        {
                            if (value == null)
                                throw new ArgumentNullException("value");
                            m_modifiedGeometry = value;
                        }
                    }
                }

                /// <summary>
                /// Колекція помилок
                /// </summary>
                private class TopologyErrorCollection : System.Collections.ObjectModel.KeyedCollection<TopologyErrorId, TopologyErrorInfo>
                {
                    /// <summary>
                    /// Each item is keyed by its own Id, so Contains and the indexer go through
                    /// TopologyErrorId.Equals and GetHashCode.
                    /// </summary>
                    protected override TopologyErrorId GetKeyForItem(TopologyErrorInfo item)
                    {
                        return item.Id;
                    }
                }

                /// <summary>
                /// Робить перетинання помилки
                /// </summary>
                private class TopologyErrorShapeSplitter
                {
                    private readonly MultiprecisionDifferenceCalculator m_differenceCalculator;

                    /// <summary>
                    /// Requires the calculator and throws ArgumentNullException without one; the
                    /// same calculator takes the differences in both attempts.
                    /// </summary>
                    public TopologyErrorShapeSplitter(MultiprecisionDifferenceCalculator differenceCalculator)
                    {
                        if (differenceCalculator == null)
                            throw new ArgumentNullException("differenceCalculator");
                        m_differenceCalculator = differenceCalculator;
                    }

                    public IGeometry Result1 { get; private set; }

                    public IGeometry Result2 { get; private set; }

                    public IGeometry NewError { get; private set; }

                    /// <summary>
                    /// входить двома помилками, перемножуються та дають результат перетинання
                    /// для компактності призначень, які часто використовуються, через несподівану появу NULL
                    /// </summary>
                    public void Process(TopologyErrorInfo origin1, TopologyErrorInfo origin2)
                    {
                        // припускаємо, що не буде змін
                        Result1 = origin1.ModifiedGeometry;
                        // Callers read NewError afterwards to learn whether anything was split;
                        // while it is null, both results are the unchanged geometries.
                        Result2 = origin2.ModifiedGeometry;
                        NewError = null;

                        // If either original shape is null or empty, the defaults above are kept.
                        if (origin1.Error.Shape.IsNullOrEmpty() || origin2.Error.Shape.IsNullOrEmpty())
                            return;

                        // A failure in the shapes' own spatial reference is traced and retried in
                        // a new reference built for the shape. If that also fails, both results
                        // are reset to the unchanged geometries and no new error is reported.
                        try
                        {
                            ProcessUsingCurrentSpatialReference(origin1, origin2);
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine(e.ToString());
                            try
                            {
                                ProcessUsingMoreDetailedSpatialReference(origin1, origin2);
                            }
                            catch (Exception e2)
                            {
                                Trace.WriteLine(e2.ToString());
                                Result1 = origin1.ModifiedGeometry;
                                Result2 = origin2.ModifiedGeometry;
                                NewError = null;

                            }
                        }
                    }
                    
                    private void ProcessUsingCurrentSpatialReference(TopologyErrorInfo origin1, TopologyErrorInfo origin2)
                    {
                        // The overlap comes from the original shapes, while the differences below
                        // are taken from the current modified geometries.
                        var errorIntersection = GetErrorIntersection(origin1.Error.Shape, origin2.Error.Shape);
                        if (errorIntersection.IsNullOrEmpty())
                            return;

                        // A spatial index is built on the overlap before it is used as the second
                        // operand of both differences.
                        errorIntersection.BuildSpatialIndex();

                        NewError = errorIntersection;

                        // An empty modified geometry is kept as it is. Otherwise the overlap is
                        // subtracted from it, and the calculator falls back to a detailed
                        // reference if the plain difference throws.
                        if (!origin1.ModifiedGeometry.IsEmpty)
                            Result1 = m_differenceCalculator.Difference(origin1.ModifiedGeometry, errorIntersection);
                        if (!origin2.ModifiedGeometry.IsEmpty)
                            Result2 = m_differenceCalculator.Difference(origin2.ModifiedGeometry, errorIntersection);
                    }

                    /// <summary>
                    /// Works in a clone of the first shape's spatial reference whose domain is set
                    /// from an enlarged envelope and whose tolerance is derived from the resulting
                    /// resolution.
                    /// </summary>
                    private void ProcessUsingMoreDetailedSpatialReference(TopologyErrorInfo origin1, TopologyErrorInfo origin2)
                    {
                        var defaultSpatialReference = origin1.Error.Shape.SpatialReference;

                        var newSpatialReference = (ISpatialReference)((IClone)defaultSpatialReference).Clone();
                        var envelope = origin1.Error.Shape.Envelope.CreateCopy();
                        // для порівняння можуть потрапити тільки ті, що мають відоме перетинання
                        var ievelope = origin1.Error.Shape.Envelope.CreateCopy();
                        envelope.Union(ievelope);
                        // With asRatio set to true, Expand scales the envelope 100 times in width
                        // and height about its centre, so the domain extends far beyond the shape.
                        envelope.Expand(100, 100, true);

                        newSpatialReference.SetDomain(envelope.XMin, envelope.XMax, envelope.YMin, envelope.YMax);

                        // Tolerance is set to ten times the new XY resolution; a resolution of
                        // 0.0001 gives a tolerance of 0.001.
                        var resolution = ((ISpatialReferenceResolution)newSpatialReference).XYResolution[false];
                        var multiplier = 10d;
                        ((ISpatialReferenceTolerance)newSpatialReference).XYTolerance = resolution * multiplier;
                        // The new tolerance and precision are only written to the trace output.
                        Trace.WriteLine(newSpatialReference.GetSpatialReferenceTolerance());
                        Trace.WriteLine(newSpatialReference.GetSpatialReferencePrecision());

                        // Both original shapes are projected into the new reference before they
                        // are intersected.
                        var errorIntersection = GetErrorIntersection(origin1.Error.Shape.CopyAndProject(newSpatialReference), origin2.Error.Shape.CopyAndProject(newSpatialReference));
                        if (errorIntersection.IsNullOrEmpty())
                            return;

                        errorIntersection.BuildSpatialIndex();

                        // NewError is projected back to the original reference. The differences
                        // are taken in the new reference by passing it to the calculator, which
                        // projects each result back to the reference of its first shape.
                        NewError = errorIntersection.CopyAndProject(defaultSpatialReference);

                        if (!origin1.ModifiedGeometry.IsEmpty)
                            Result1 = m_differenceCalculator.Difference(origin1.ModifiedGeometry, errorIntersection, newSpatialReference);
                        if (!origin2.ModifiedGeometry.IsEmpty)
                            Result2 = m_differenceCalculator.Difference(origin2.ModifiedGeometry, errorIntersection, newSpatialReference);
                    }

                    /// <summary>
                    /// Returns the overlap of two shapes or null. Disjoint shapes give null. If the
                    /// first shape contains the second, the second shape object itself is returned;
                    /// if the first lies within the second, the first is returned. Otherwise a
                    /// two-dimensional Intersect is used. An exception from the containment tests
                    /// or Intersect gives null, while one from Disjoint reaches the caller.
                    /// </summary>
                    private static IGeometry GetErrorIntersection(IGeometry errorShape, IGeometry internalErrorShape)
                    {
                        if (errorShape.IsNullOrEmpty() || internalErrorShape.IsNullOrEmpty())
                            return null;

                        var relational = (IRelationalOperator)errorShape;
                        var operation = (ITopologicalOperator)errorShape;
                        if (relational.Disjoint(internalErrorShape))
                            return null;

                        try
                        {
                            if (relational.Contains(internalErrorShape))
                                return internalErrorShape;
                            if (relational.Within(internalErrorShape))
                                return errorShape;

                            return operation.Intersect(internalErrorShape, esriGeometryDimension.esriGeometry2Dimension);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                }

                /// <summary>
                /// Виконує розрахунок різниці між геометріями з різною точністю
                /// </summary>
                private class MultiprecisionDifferenceCalculator
                {
                    // конструктор більш детальної проекції
                    private readonly FogDetailedSpatialReferenceConstructor m_detailedSpatialReferenceConstructor = new FogDetailedSpatialReferenceConstructor();

                    /// <summary>
                    /// With a detailed reference given, works in it straight away; without one, the
                    /// plain difference is tried first.
                    /// </summary>
                    public IGeometry Difference(IGeometry shape1, IGeometry shape2, ISpatialReference detailedSpatialReference = null)
                    {
                        if (detailedSpatialReference != null)
                            return DetailedDifference(shape1, shape2, detailedSpatialReference);
                        return DifferenceUsingMoreDetailedIfOriginalFails(shape1, shape2);
                    }

                    /// <summary>
                    /// Tries the difference in the shapes' own reference. On any failure it traces
                    /// the tolerance and retries in a reference built by the constructor for both
                    /// envelopes, rethrowing if that fails as well.
                    /// </summary>
                    private IGeometry DifferenceUsingMoreDetailedIfOriginalFails(IGeometry shape1, IGeometry shape2)
                    {
                        try
                        {
                            // просто використовуємо поточну проекцію
                            return SimpleDifference(shape1, shape2);
                        }
                        catch
                        {
                            Trace.WriteLine(shape1.SpatialReference.GetSpatialReferenceTolerance());
                            try
                            {
                                return DetailedDifference(shape1, shape2);
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLine(e.ToString());
                                throw;
                            }
                        }
                    }

                    private static IGeometry SimpleDifference(IGeometry source, IGeometry other)
                    {
                        return ((ITopologicalOperator)source).Difference(other);
                    }

                    /// <summary>
                    /// Projects both shapes into the detailed reference, subtracts there and
                    /// projects the result back to the first shape's reference, so callers get a
                    /// geometry in the reference of the shape they passed in.
                    /// </summary>
                    private IGeometry DetailedDifference(IGeometry source, IGeometry other, ISpatialReference detailedSpatialReference = null)
                    {
                        if (detailedSpatialReference == null)
                            detailedSpatialReference = m_detailedSpatialReferenceConstructor.CreateForExtents(new[] { source.Envelope, other.Envelope });

                        var detailedShape1 = source.CopyAndProject(detailedSpatialReference);
                        var detailedShape2 = other.CopyAndProject(detailedSpatialReference);
                        var difference = SimpleDifference(detailedShape1, detailedShape2);
                        return GeometryUtils.Project(difference, source.SpatialReference);
                    }
                }
            }
        }

        /// <summary>
        /// Перевіряє на предмет перетинання лінійних об’єктів самі на себе, або між об’єктами різних шарів.
        /// template method pattern. Baze class - SimpleOverlapFinder
        /// </summary>
        private  abstract class SimpleOverlapFinder
        {
            /// <summary>
            /// Settings every finder needs; FlexibleOverlapFinder copies its own values into the
            /// concrete finder before each check.
            /// </summary>
            public IFogProgressBar ProgressBar { get; set; }

            public IQuickIntersectionClassConstructor IntersectionConstructor { get; set; }

            public IFogTopologyOverlapRule Rule { get; set; }

            // що-небудь для покриття
            protected double GetClusterTolerance(IFeatureClass dataset)
            {
                // The cluster tolerance for an intersection is the tolerance of the dataset's
                // spatial reference.
                return dataset.GetSpatialReference().GetSpatialReferenceTolerance();
            }
        }

        /// <summary>
        /// Мєтод - стратегію обраний в заежності від того чи перевіряються одні й ті самі, чи різні шари.
        /// Якщо різні, то одна перевірка, якщо такі самі, то інше.
        /// Все прозоро.
        /// </summary>
        private class FlexibleOverlapFinder : SimpleOverlapFinder
        {
            /// <summary>
            /// Both concrete finders are created once here and reused for every pair check.
            /// </summary>
            public FlexibleOverlapFinder()
            {
                TwoClassOverlapFinder = new OverlapBetweenTwoClassesFinder();
                SingleClassOverlapFinder = new SingleClassOverlapFinder();
            }

            public ValidationParticipantClass Participant1 { get; set; }

            public ValidationParticipantClass Participant2 { get; set; }

            private OverlapBetweenTwoClassesFinder TwoClassOverlapFinder { get; }

            private SingleClassOverlapFinder SingleClassOverlapFinder { get; }

            /// <summary>
            /// Знаходить перетинання між класами
            /// </summary>
            public List<FogTopologyError> CheckForOverlappingsBetweenClasses()
            {
                // Reference comparison: the validator assigns the same participant object to both
                // properties for a self check, so only that case runs the single-class finder.
                if (Participant1 == Participant2)
                {
                    InitializeOverlapFinder(SingleClassOverlapFinder);
                    SingleClassOverlapFinder.Participant = Participant1;
                    return SingleClassOverlapFinder.CheckForSelfOverlappings();
                }
                else
                {
                    InitializeOverlapFinder(TwoClassOverlapFinder);
                    TwoClassOverlapFinder.Participant1 = Participant1;
                    TwoClassOverlapFinder.Participant2 = Participant2;
                    return TwoClassOverlapFinder.CheckForOverlappingsBetweenClasses();
                }
            }

            /// <summary>
            /// Copies the constructor, progress bar and rule, so the chosen finder works with the
            /// values set for the current pair.
            /// </summary>
            private void InitializeOverlapFinder(SimpleOverlapFinder overlapFinder)
            {
                overlapFinder.IntersectionConstructor = IntersectionConstructor;
                overlapFinder.ProgressBar = ProgressBar;
                overlapFinder.Rule = Rule;
            }
        }

        /// <summary>
        /// Знаходить перетинання між класами
        /// </summary>
        private class OverlapBetweenTwoClassesFinder : SimpleOverlapFinder
        {
            public ValidationParticipantClass Participant1 { get; set; }

            public ValidationParticipantClass Participant2 { get; set; }

            public List<FogTopologyError> CheckForOverlappingsBetweenClasses()
            {
                var errorsDescriptions = new List<FogTopologyError>();

                // The constructor is reset first because it is shared between pair checks. The
                // first participant becomes the container class and the second the inner class,
                // and the cluster tolerance comes from the first participant's class.
                IntersectionConstructor.ResetToDefault();
                IntersectionConstructor.ContainerClass = Participant1.TopologyClass.FeatureClass;
                IntersectionConstructor.InnerClass = Participant2.TopologyClass.FeatureClass;

                IntersectionConstructor.ClusterTolerance = GetClusterTolerance(Participant1.TopologyClass.FeatureClass);

                IFeatureClass intersections;
                try
                {
                    // Each class is restricted by its own filter. Failures become
                    // FogTopologyWarningException naming both classes: a COM error adds the
                    // geometry repair hint, and a geoprocessing error adds its own message.
                    intersections = IntersectionConstructor.CreateIntersection(Participant1.Filter, Participant2.Filter);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    var warning = string.Format(Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE, Participant1.TopologyClass.FeatureClass.GetFeatureClassName(), Participant2.TopologyClass.FeatureClass.GetFeatureClassName());
                    var content = Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX;
                    throw new FogTopologyWarningException(warning + Environment.NewLine + content);
                }
                catch (FogGeoprocessingException e)
                {
                    var warning = string.Format(Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE, Participant1.TopologyClass.FeatureClass.GetFeatureClassName(), Participant2.TopologyClass.FeatureClass.GetFeatureClassName());
                    var content = e.Message;
                    throw new FogTopologyWarningException(warning + Environment.NewLine + content);
                }

                // The field mapping gives the names under which the two source OIDs appear in the
                // intersection output.
                var qiuckIntersectionFieldMapping = new QiuckIntersectionFieldMapping(IntersectionConstructor.ContainerClass, IntersectionConstructor.InnerClass);

                // The progress total is the number of output rows, counted without a filter.
                ProgressBar.Initialize(string.Empty, intersections.FeatureCount(null));
                using (var cursor = FOGCursor.MakeSearchCursor(intersections, null, true))
                {
                    var containerClassOidFieldName = qiuckIntersectionFieldMapping.GetContainerClassOidFieldName();
                    var containerClassOidFieldIndex = intersections.FindField(containerClassOidFieldName);

                    var innerClassOidFieldName = qiuckIntersectionFieldMapping.GetInnerClassOidFieldName();
                    var innerClassOidFieldIndex = intersections.FindField(innerClassOidFieldName);

                    foreach (var feature in cursor.Features)
                    {
                        // A null OID becomes -1, and any row with a negative OID on either side is
                        // skipped without an error.
                        var containerClassOid = FogValuesConverter.ToNullableType<int>(feature.GetRowValue(containerClassOidFieldIndex)) ?? -1;
                        var innerClassOid = FogValuesConverter.ToNullableType<int>(feature.GetRowValue(innerClassOidFieldIndex)) ?? -1;

                        if (containerClassOid >= 0 && innerClassOid >= 0)
                        {
                            IGeometry shape = feature.ShapeCopy;
                            // The simplified shape is split into single parts, and each part
                            // becomes its own error carrying both source OIDs, one per participant
                            // class; a row whose shape has three parts yields three errors.
                            shape.Simplify(asPerceivedByUser: true);
                            foreach (var errorShape in shape.SplitMultipartGeometry())
                            {
                                var error = new FogTopologyError()
                                {
                                    Rule = Rule,
                                    Shape = errorShape
                                };
                                error.AddInvolvedOidOfClass(Participant1.TopologyClass, containerClassOid);
                                error.AddInvolvedOidOfClass(Participant2.TopologyClass, innerClassOid);
                                errorsDescriptions.Add(error);
                            }
                            
                            // Progress steps once per row with valid OIDs, after all of its parts
                            // have been added.
                            ProgressBar.Step();
                        }
                    }
                }

                return errorsDescriptions;
            }
        }

        /// <summary>
        /// Знаходить перетинання між об’єктами одного класса
        /// </summary>
        private class SingleClassOverlapFinder : SimpleOverlapFinder
        {
            /// <summary>
            /// Учасник
            /// </summary>
            public ValidationParticipantClass Participant { get; set; }

            public List<FogTopologyError> CheckForSelfOverlappings()
            {
                var errors = new List<FogTopologyError>();
                // Container and inner class are the same feature class, so the output also holds
                // each feature's intersection with itself.
                IntersectionConstructor.ContainerClass = Participant.TopologyClass.FeatureClass;
                IntersectionConstructor.InnerClass = Participant.TopologyClass.FeatureClass;
                IntersectionConstructor.ClusterTolerance = GetClusterTolerance(Participant.TopologyClass.FeatureClass);

                // --- BEGIN ---
                // https://gis.stackexchange.com/questions/315099/quick-intersection-issues-with-self-intersection-found-only-around-the-first-p

                // Adds _1 suffix for duplicated fields
                // Example: OID_1, COVERAGECLASSID_1
                IFeatureClass intersections = null;
                try
                {
                    // Only the participant's filter is passed; a failure becomes a warning naming
                    // this one class, with the repair hint for COM errors or the geoprocessing
                    // message otherwise.
                    intersections = IntersectionConstructor.CreateSelfIntersections(Participant.Filter);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    var warning = string.Format(Resources.ERROR_FINDING_INTERSECTIONS_WITHIN_LAYER_TEMPLATE, Participant.TopologyClass.FeatureClass.GetFeatureClassName());
                    var content = Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX;
                    throw new FogTopologyWarningException(warning + Environment.NewLine + content);
                }
                catch (FogGeoprocessingException e)
                {
                    var warning = string.Format(Resources.ERROR_FINDING_INTERSECTIONS_WITHIN_LAYER_TEMPLATE, Participant.TopologyClass.FeatureClass.GetFeatureClassName());
                    var content = e.Message;
                    throw new FogTopologyWarningException(warning + Environment.NewLine + content);
                }

                // віддзеркалил перейменування, ще коли використовувався оригінальний метод
                var xx = new QiuckIntersectionFieldMapping(IntersectionConstructor.ContainerClass, IntersectionConstructor.InnerClass);
                var fieldNames = new List<string>();
                for (var i = 0; i < intersections.Fields.FieldCount; ++i)
                {
                    // you dear ARC Objects
                    var fieldName = intersections.Fields.Field[i].Name;
                    fieldNames.Add(fieldName);
                }
                var containerClassOidFieldName = xx.GetContainerClassOidFieldName();
                // The inner OID field name is the container OID field name with "_1" appended,
                // matching how self-intersection output renames the duplicated field.
                var innerClassOidFieldName = containerClassOidFieldName + "_1";
                var containerClassOidFieldIndex = intersections.FindField(containerClassOidFieldName);
                var innerClassOidFieldIndex = intersections.FindField(innerClassOidFieldName);
                // ---  END ---

                // фільтр для відсіювання перетинань сам на себе
                var oidWithoutItselfFieldFilter = FogQueryConstructor.FieldsAreNotEqual(containerClassOidFieldName, innerClassOidFieldName);
                // The where clause keeps only rows whose two OIDs differ, which drops each
                // feature's intersection with itself; the progress total is counted with the same
                // filter.
                var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, oidWithoutItselfFieldFilter);

                ProgressBar.Initialize(string.Empty, intersections.FeatureCount(queryFilter));
                using (var cursor = FOGCursor.MakeSearchCursor(intersections, queryFilter, true))
                {
                    foreach (var feature in cursor.Features)
                    {
                        // Progress steps for every returned row, including rows that are then
                        // skipped for a missing OID.
                        ProgressBar.Step();
                        var containerClassOid = FogValuesConverter.ToNullableType<int>(feature.GetRowValue(containerClassOidFieldIndex)) ?? -1;
                        var innerClassOid = FogValuesConverter.ToNullableType<int>(feature.GetRowValue(innerClassOidFieldIndex)) ?? -1;

                        if (containerClassOid >= 0 && innerClassOid >= 0)
                        {
                            // As in the two-class finder, the simplified shape is split into
                            // single parts, each giving one error.
                            var shape = feature.ShapeCopy;
                            shape.Simplify(asPerceivedByUser: true);
                            foreach (var errorShape in shape.SplitMultipartGeometry())
                            {
                                var error = new FogTopologyError()
                                {
                                    Rule = Rule,
                                    Shape = errorShape
                                };
                                // Both OIDs are added under the same class, so the error id in the
                                // generations sees one class group that holds the two OIDs.
                                error.AddInvolvedOidOfClass(Participant.TopologyClass, containerClassOid);
                                error.AddInvolvedOidOfClass(Participant.TopologyClass, innerClassOid);
                                errors.Add(error);

                            }
                        }
                    }
                }

                return errors;
            }

            private class TopologyErrorAggregator
            {
                public TopologyErrorAggregator()
                {
                    Oids = new List<int>();
                }

                public IList<int> Oids { get; }

                public IGeometry Shape { get; private set; }

                public void AddToExisting(int oid)
                {
                    Oids.Add(oid);
                }

                public void StartNew(IGeometry geometry, int oid)
                {
                    Oids.Clear();
                    Shape = geometry;
                    Oids.Add(oid);
                }

                public bool IsNewIntersection(IGeometry intersectionShape)
                {
                    if (Shape == null)
                        return true;
                    return !((IClone)intersectionShape).IsEqual((IClone)Shape);
                }
            }
        }
    }
}
