/*
 * Operates on a pipe network of manholes, pipes and structures. It collects or restores network
 * paths through an IFogNetworkPathConverter, creates and duplicates manholes, builds pipe
 * networks, splits pipes, snaps pipes to manholes and creates missing manholes. It also runs error
 * checks shown in temporary info layers and reacts to deleted or moved objects. It names the model
 * level, status, roughness and structure type fields and exposes level adjustment, assignment and
 * interpolation tools.
 */
using ESRI.ArcGIS.Carto;

using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogNetwork
    {
        IFogNetworkPath CollectSelectionToNetworkPath(IFogNetworkPathConverter pathConverter, bool collectStructures);
        /// <summary>
        /// Rebuilds a path from stored manhole and pipe ID lists instead of from the current
        /// selection; collectStructures decides whether structure entries are gathered too.
        /// </summary>
        IFogNetworkPath RestoreExistingNetworkPath(IFogNetworkPathConverter pathConverter, IList<string> manholeIds, IList<string> pipeIds, bool collectStructures);
        void DuplicateManholes(IFogNetworkPath pathSelection);
        /// <summary>
        /// Both manhole creators return an int; this one takes a source description, the next only
        /// a point.
        /// </summary>
        int CreateSeparateManhole(INewManholeSource manholeSource);
        int CreateManholeUnsafe(ESRI.ArcGIS.Geometry.IPoint point);
        bool CreatePipeNetwork(INewNetworkPathSource pathSource);
        void SplitPipeByManhole(int splitPipeOid, int splittingManholeOid);
        double CalculateSlopeInFormattedUnits(double fromLevel, double toLevel, double length);

        IFogNetworkSelection Selection { get; }

        IFogOldStyleValidations ErrorCheckingItems { get;}
        string TemporaryGroupLayer { get; }

        void PerformErrorChecking();

        /// <summary>
        /// Отсоединить и удалить графический слой, отображающий сообщения о результатах проверки.
        /// </summary>
        /// <param name="name">Имя</param>
        /// <param name="featureLayer">Ассоциированный слой с данными</param>
        bool DeleteInfoTemporaryLayer(string name, IGeoFeatureLayer featureLayer);

        /// <summary>
        /// Both callbacks receive ID lists grouped under string keys.
        /// </summary>
        void OnNetworkObjectsDeleted(IDictionary<string, IEnumerable<string>> list);
        void OnNetworkObjectsMoved(IDictionary<string, IEnumerable<string>> list);
		string ModelTopLevelFieldName { get; }
		string ModelTopStatusFieldName { get; }
		string ModelBottomLevelFieldName { get; }
		string ModelBottomStatusFieldName { get; }
		string ModelRoughnessFieldName { get; }
		string ModelPipeStructureTypeFieldName { get; }
        void ShowNetworkStatistics();
        void SnapPipesToManholes();
        void CreateMissingManholes();
        PipeLevelLocationType PipeLevelType { get; }

        IAdjustLevels LevelAdjuster { get; }
        ILevelAssignerWithGui LevelAssignerGui { get; }
        ILevelInterpolatorWithGui LevelInterpolatorGui { get; }
	}
}
