/*
 * Converts network features into profile manhole, pipe and structure objects, and builds
 * crossing-pipe objects. Derived classes do the field-specific filling through abstract update
 * methods. Each conversion calls a virtual factory to create an empty object, then the matching
 * abstract update method to fill it. For manholes and pipes, a failure marks the object with a
 * load error instead of throwing. CurrentProject must be set first: its setter builds the
 * application context that the angle calculation reads, and Structure and crossing-pipe creation
 * read the project.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;

using System.Linq;
using FOG.Interfaces;
using FOG.GraphControls.ConstructPrimitive;
using FOG.Common.Properties;

namespace FOG.GraphControls
{
    public abstract class LongitudinalProfileElementsUpdater : ILongitudinalProfileElementsUpdater, IFogNetworkPathConverter
    {
        private IFogProject m_currentProject;
        /// <summary>
        /// Built from the project's configured application whenever a non-null project is assigned;
        /// assigning null leaves the previous context in place.
        /// </summary>
        private ApplicationContext m_appContext;
        protected const double DEFAULT_PIPE_HEIGHT = 0d;
        private static readonly string PIPE_ID = "PipeID";
        protected static string UNKNOWN_ID => Resources.UNKNOWN_ID;

        #region ILongitudinalProfileElementUpdater Methods

        public IFogProject CurrentProject
        {
            get { return m_currentProject; }
            set
            {
                m_currentProject = value;
                if (m_currentProject != null)
                {
                    m_appContext = new ApplicationContext(m_currentProject.ConfigurationManager.Application);
                }
            }
        }

        protected IFogStructure Structure => CurrentProject.Structure;

        public virtual ILongitudinalProfileDataset CreateNewProfileDataset()
        {
            return new LongitudinalProfileDataset();
        }

        public IFogElement NodeElement { get; set; }
        public IFogElement PipeElement { get; set; }

        public abstract bool UpdatePipeObject(IPipeObject pipeObject, IFeature feature);
        public abstract bool UpdateManholeObject(IManholeObject manholeObject, IFeature feature);
        public abstract void UpdateStructureObject(IStructureObject structureObject, IFeature feature, IFogElement structureElement);
        public abstract void UpdateManholeAndPipeSystem(IManholeArray manholes, IPipeArray pipes);
        public abstract void UpdateCrossingPipeSystem(ILongitudinalProfileDataset profileDataset);
        public abstract IFogNetworkPathStructure CreateStructureEntryCopy(IFogNetworkPathStructure structureEntry);

        #endregion

        /// <summary>
        /// A null Diameter value from the row falls back to a height of 0.
        /// </summary>
        protected virtual double GetPipeHeight(IFeature feature)
        {
            return PipeElement.GetNullableRowValue<double>(feature, "Diameter") ?? 0;
        }

        /// <summary>
        /// Derived classes can override these to read levels and statuses from other fields; by
        /// default they use the network's model field names.
        /// </summary>
        protected virtual string ManholeTopLevelFieldName => Structure.Network.ModelTopLevelFieldName;
        protected virtual string ManholeTopStatusFieldName => Structure.Network.ModelTopStatusFieldName;
        protected virtual string ManholeBottomLevelFieldName => Structure.Network.ModelBottomLevelFieldName;
        protected virtual string ManholeBottomStatusFieldName => Structure.Network.ModelBottomStatusFieldName;

        /// <summary>
        /// The crossing level is interpolated linearly between the input pipe's FromLevel and
        /// ToLevel, using the intersection point's distance along pipeLine; the height comes from
        /// the pipe's diameter.
        /// </summary>
        public ICrossingPipeObject CreateCrossingPipeObject(IFogObject inputPipeObject, IPolyline pipeLine,
            IPoint intersectionPoint)
        {
            var crossingObject = new CrossingPipeObject
            {
                ID = (string) inputPipeObject.GetValue(PIPE_ID),
            };

            const string FromLevel = "FromLevel";
            const string ToLevel = "ToLevel";

            double? fromLevel = inputPipeObject.GetNullableValue<double>(FromLevel);
            double? toLevel = inputPipeObject.GetNullableValue<double>(ToLevel);

            // The formula below treats this value as a fraction of the line: FromLevel 10, ToLevel
            // 8 and distance 0.25 give 10 + (8 - 10) * 0.25 = 9.5.
            var distance = GeometryUtils.GetDistanceAlongCurve(pipeLine, intersectionPoint, true);

            // Lifted nullable arithmetic: if either level is null, CrossLevel is null as well.
            crossingObject.CrossLevel = (fromLevel + ((toLevel - fromLevel) * distance));

            double diameter = Convert.ToDouble(inputPipeObject.GetValue("Diameter"));

            crossingObject.Height = (diameter == 0 ? 0.5 : diameter);

            // Only projects of type IV assign the crossing level to the pipe bottom; other project
            // types keep the object's default assignment.
            if (CurrentProject.ProjectType == ProjectTypes.IV)
            {
                crossingObject.AssignmentType = PipeLevelLocationType.Bottom;
            }

            // Stores the domain name for the raw Type code, looked up in the domain of
            // PipeElement's Type field, so PipeElement must be set.
            object pipeTypeDomainValue = inputPipeObject.GetValue("Type");
            crossingObject.Type = GdbUtils.GetDomainNameByValue(
                pipeTypeDomainValue,
                PipeElement.Fields["Type"].ESRIDomain);

            return crossingObject;
        }

        /// <summary>
        /// Returns radians in the range 0 up to 2π. The from side uses the start tangent's angle.
        /// The to side uses the end tangent's angle plus π, so it points back along the line.
        /// Example: an end tangent at 3π/2 gives 5π/2, reduced to π/2; a start tangent at -π/2
        /// becomes 3π/2.
        /// </summary>
        protected double CalculateFromToAngles(IPolyline polyline, bool isFromAngle)
        {
            // Projects the polyline into the focus map's spatial reference before the tangents are
            // taken, which needs m_appContext from the CurrentProject setter.
            GeometryUtils.Project(polyline, m_appContext.FocusMap.SpatialReference);

            ILine tangent = isFromAngle ? GeometryUtils.CreateStartTangent(polyline) : GeometryUtils.CreateEndTangent(polyline);

            double angle = isFromAngle ? tangent.Angle : Math.PI + tangent.Angle;

            return (angle < 0) ? angle + 2 * Math.PI : (angle < 2 * Math.PI) ? angle : angle - 2 * Math.PI;
        }

        #region IFOGNetworkPathConverter Methods

        private ILongitudinalProfileElementsUpdater ProfileElementUpdater => this;

        public IFogNetworkPathPipe CreatePipeEntry(IFeature pipeFeature)
        {
            return ConvertPipeFeature(pipeFeature);
        }

        public IFogNetworkPathManhole CreateManholeEntry(IFeature manholeFeature)
        {
            return ConvertNodeFeature(manholeFeature);
        }

        public IFogNetworkPathStructure CreateStructureEntry(IFeature structureFeature, IFogElement structureElement)
        {
            return ConvertStructureFeature(structureFeature, structureElement);
        }

        /// <summary>
        /// An entry that is not a manhole object reaches the copy constructor as null through the
        /// as cast; the same holds for pipe copies below.
        /// </summary>
        public virtual IFogNetworkPathManhole CreateManholeEntryCopy(IFogNetworkPathManhole manholeEntry)
        {
            return new ManholeObject(manholeEntry as IManholeObject);
        }

        public virtual IFogNetworkPathPipe CreatePipeEntryCopy(IFogNetworkPathPipe pipeEntry)
        {
            return new PipeObject(pipeEntry as IPipeObject);
        }

        #endregion

        protected virtual IManholeObject CreateNewManholeObject(IFeature feature)
        {
            return new ManholeObject(feature.OID, string.Empty);
        }

        protected virtual IPipeObject CreateNewPipeObject(IFeature feature)
        {
            return new PipeObject(feature.OID, string.Empty);
        }

        /// <summary>
        /// Every element must implement IManholeObject or IPipeObject; otherwise Cast throws
        /// InvalidCastException while AddRange enumerates the list.
        /// </summary>
        public void UpdateSystemIntegrity(IList<IFogNetworkPathManhole> manholes, IList<IFogNetworkPathPipe> pipes)
        {
            IManholeArray manholeArray = new ManholeArray();
            manholeArray.AddRange(manholes.Cast<IManholeObject>());

            IPipeArray pipeArray = new PipeArray();
            pipeArray.AddRange(pipes.Cast<IPipeObject>());

            ProfileElementUpdater.UpdateManholeAndPipeSystem(manholeArray, pipeArray);
        }

        /// <summary>
        /// A true result from UpdateManholeObject is turned into an exception. Every exception is
        /// swallowed here, so the caller gets an object marked with a load error. If the factory
        /// itself throws, null is returned.
        /// </summary>
        private IManholeObject
            ConvertNodeFeature(IFeature feature)
        {
            IManholeObject manholeObject = null;

            bool convertNodeFeatureError = false;

            try
            {
                manholeObject = CreateNewManholeObject(feature);

                if (ProfileElementUpdater.UpdateManholeObject(manholeObject, feature))
                {
                    throw new ArgumentException(Resources.ERROR_PROFILE_CONVERTER_CONVERT_NODE_FEATURE);
                }
            }
            catch (Exception)
            {
                convertNodeFeatureError = true;
            }

            if (convertNodeFeatureError && manholeObject != null)
                manholeObject.MarkLoadError();

            return manholeObject;
        }

        /// <summary>
        /// Same flow as ConvertNodeFeature: a true result from UpdatePipeObject, or any exception,
        /// marks the returned object with a load error, and a failing factory yields null.
        /// </summary>
        private IPipeObject ConvertPipeFeature(IFeature feature)
        {
            IPipeObject pipeObject = null;

            bool convertPipeFeatureError = false;

            try
            {
                pipeObject = CreateNewPipeObject(feature);

                if (ProfileElementUpdater.UpdatePipeObject(pipeObject, feature))
                {
                    throw new ArgumentException(Resources.ERROR_PROFILE_CONVERTER_CONVERT_PIPE_FEATURE);
                }
            }
            catch (Exception)
            {
                convertPipeFeatureError = true;
            }

            if (convertPipeFeatureError && pipeObject != null)
                pipeObject.MarkLoadError();

            return pipeObject;
        }

        /// <summary>
        /// Unlike manhole and pipe conversion, nothing is caught here, so exceptions from the
        /// factory or from UpdateStructureObject reach the caller.
        /// </summary>
        private IStructureObject ConvertStructureFeature(IFeature feature, IFogElement structureElement)
        {
            var structureObject = CreateNewStructureElement(feature, structureElement);
            ProfileElementUpdater.UpdateStructureObject(structureObject, feature, structureElement);
            return structureObject;
        }

        protected abstract IStructureObject CreateNewStructureElement(IFeature feature, IFogElement structureElement);

    }
}
