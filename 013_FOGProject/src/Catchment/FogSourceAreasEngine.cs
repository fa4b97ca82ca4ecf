/*
 * Abstract engine for source areas that hands all connection-point cleanup to its
 * ConnectionStrategy. Both overloads of DeleteConnectionPointConnectionsIfAny and the two
 * after-deletion handlers forward to that strategy. The strategy is used without a null check, so
 * a subclass assigns it before any of these members run. Exceptions from the strategy in the
 * handlers come back as FogCatchmentException carrying a resource message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using FOG.Interfaces;
using FOG.Common.Properties;
using FOG.Common;

namespace FOG.Project.Catchment
{
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "using asserts")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "using asserts")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "TODO")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "TODO")]
    public abstract class FogSourceAreasEngine : FogSourceOrConsumerAreasEngine, IFogSourceAreasEngine
    {
        #region Constructor

        protected FogSourceAreasEngine(IFogProject project, string[] catchmentElementNames) : base(project, catchmentElementNames)
        {
        }

        #endregion constructor

        #region Methods

        #region Properties

        /// <summary>
        /// The protected setter means only subclasses can choose the strategy.
        /// </summary>
        public IFogSourceConnectionStrategy ConnectionStrategy { get; protected set; }

        #endregion Properties

        protected override void DeleteConnectionPointConnectionsIfAny(IFogGroupObjectNamesList names)
        {
            ConnectionStrategy.DeleteConnectionPointConnectionsIfAny(names);
        }

        protected override void DeleteConnectionPointConnectionsIfAny(string[] names)
        {
            ConnectionStrategy.DeleteConnectionPointConnectionsIfAny(names);
        }

        #region Overrides

        /// <summary>
        /// Every exception is wrapped here, including a FogCatchmentException, unlike the
        /// connection-point handler.
        /// </summary>
        public override void OnAfterCatchmentsDeleted(IFogGroupObjectNamesList deletedNames)
        {
            try
            {
                ConnectionStrategy.OnSourcesDeleted(deletedNames);
            }
            catch (Exception ex)
            {
                throw new FogCatchmentException(Resources.ERROR_DELETING_AFTER_CATCHMENTS, ex);
            }
        }

        public override void OnAfterConnectionPointsDeleted(IFogGroupObjectNamesList deletedNames)
        {
            // A null or empty list returns at once without calling the strategy.
            if (deletedNames == null || deletedNames.Count == 0)
            {
                return;
            }
            try
            {
                ConnectionStrategy.DeleteConnectionPointConnectionsIfAny(deletedNames);
            }
            catch (FogCatchmentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new FogCatchmentException(Resources.ERROR_DELETING_AFTER_CONNECTION_POINTS, ex);
            }
        }

        #endregion
        #endregion Methods
    }

}
