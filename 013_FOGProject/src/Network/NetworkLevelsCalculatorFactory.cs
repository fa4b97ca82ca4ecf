using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Terrain;
using FOG.Interfaces;

namespace FOG.Project.Network
{
    /// <summary>
    /// Фабрика для расчетчиков высотных меток
    /// </summary>
    public class NetworkLevelsCalculatorFactory
    {
        /// <summary>
        /// Создает расчетчик, основанный на равномерной интерполяции между двух колодцев
        /// </summary>
        public NetworkLevelsCalculator CreateFromToInterpolationLevelsCalculator(
            INewNetworkPathParameters parameters,
            FogNetworkSlopeCalculator slopeCalculator)
        {
            // The slope comes from the two end levels over the whole route length, so interpolated
            // levels fall from StartLevel toward EndLevel.
            double pathLength = parameters.TotalLength;
            double preciseSlope = slopeCalculator.CalculateSlopePrecise(
                parameters.StartLevel,
                parameters.EndLevel,
                pathLength);
            
            return new NetworkLevelsCalculator
                       {
                           ManholeLevelCalculator =
                               new FromToInterpolationLevelsCalculator
                                   {
                                       StartLevel = parameters.StartLevel,
                                       EndLevel = parameters.EndLevel,
                                       PreciseSlope = preciseSlope,
                                       PipeLengths = parameters.PipeLengths
                                   }
                       };
        }

        /// <summary>
        /// Создает расчетчик, основанный находении колодцев ниже рельефа
        /// </summary>
        public NetworkLevelsCalculator CreateBelowTerrainLevelsCalculator(
            INewNetworkPathParameters parameters, IRasterLayer rasterLayer, ISpatialReference mapSpatialReference)
        {
            return new NetworkLevelsCalculator
                   {
                       ManholeLevelCalculator = new BelowTerrainLevelsCalculator
                                                    {
                                                        BelowTerrainLevel = parameters.BelowTerrain,
                                                        SurfaceGrid = rasterLayer,
                                                        MapSpatialReference = mapSpatialReference
                                                    }
                   };
        }

        /// <summary>
        /// Создает пустой расчетчик
        /// </summary>
        public NetworkLevelsCalculator CreateDummyCalculator(INewNetworkPathParameters parameters)
        {
            return new NetworkLevelsCalculator
                       {
                           ManholeLevelCalculator =
                               new DummyManholeLevelsCalculator
                                   {
                                       StartLevel = parameters.StartLevel,
                                       EndLevel = parameters.EndLevel
                                   }
                       };
        }
    }

    /// <summary>
    /// Предоставляет возможности рассчитывать высотные метки для создаваемой сети
    /// </summary>
    public abstract class NetworkManholeLevelsCalculator
    {
        /// <summary>
        /// Выполняет все предварительные вычисления необходимые для дальнейшего
        /// вызова метода GetManholeBindingLevel
        /// </summary>
        public virtual void Prepare(IList<IManholeToCreate> manholes)
        {
        }

        /// <summary>
        /// Возвращает высотную метку колодца для указанного индекса
        /// </summary>
        /// <param name="manholeIndex">Индекс колодца во созданном пути</param>
        public abstract double GetManholeBindingLevel(int manholeIndex);

        /// <summary>
        /// Получает значение на которое округляется высотная метка
        /// (0 - нет округления; 1 - до одного знака после запятой и т.д.)
        /// </summary>
        /// <value>The precision. По умолчанию 0</value>
        public int Precision { get; set; }

        /// <summary>
        /// Возвращает высоту (в метрах) низа трубы, идущей от указанного колодца
        /// Если высота "низ трубы" не равна высоте колодца, то необходимо перегрузить
        /// этот метод по специальному алгоритму для конкретного наследника
        /// </summary>
        /// <param name="manholeIndex">Индекс колодца во созданном пути</param>
        public virtual double GetPipeBottomLevelAtManhole(int manholeIndex)
        {
            // By default the pipe bottom equals the manhole level; override where they differ.
            return GetManholeBindingLevel(manholeIndex);
        }
    }

    /// <summary>
    /// Расчетчик высотных меток, основанный на интерполяции между концом и началом
    /// </summary>
    public class FromToInterpolationLevelsCalculator : NetworkManholeLevelsCalculator
    {
        public double StartLevel { get; set; }
        
        public double EndLevel { get; set; }
        
        public double PreciseSlope { get; set; }
       
        public IList<double> PipeLengths { get; set; }

        private int m_manholesCount;
        private IList<double> m_lengthByManhole;

        public override void Prepare(IList<IManholeToCreate> manholes)
        {
            m_manholesCount = manholes.Count;
            
            // рассчет расстояния от начала "маршрута" до каждого колодца 
            m_lengthByManhole = new List<double>(m_manholesCount);

            double lengthAccumulator = 0;
            // Distance accumulates before adding the next pipe, so manhole i gets the sum of
            // PipeLengths[0..i-1]; for pipes 10 and 15, offsets are 0, 10, 25. PipeLengths must
            // hold at least manholes.Count - 1 entries.
            for (int i = 0; i < m_manholesCount; i++)
            {
                m_lengthByManhole.Add(lengthAccumulator); 

                if (i < m_manholesCount - 1)
                {
                    lengthAccumulator += PipeLengths[i];
                }
            }
        }

        public override double GetManholeBindingLevel(int manholeIndex)
        {
            // Prepare must run first; an index past the prepared manhole list is rejected rather
            // than read.
            if (m_lengthByManhole == null || manholeIndex >= m_lengthByManhole.Count)
            {
                throw new System.InvalidOperationException("Can't perform operation without preparing");    
            }

            // Only the intermediate offsets are scaled by the slope; the last manhole returns
            // EndLevel exactly, so rounding never shifts the end of the route. With StartLevel
            // 100, slope 0.005 and offset 25, Precision 2 gives 100 - 0.13 = 99.87.
            if (manholeIndex < m_manholesCount - 1)
            {
                return StartLevel - System.Math.Round(m_lengthByManhole[manholeIndex] * PreciseSlope, Precision);
            }

            return EndLevel;
        }

        /// <summary>
        /// The pipe bottom at the route ends is the given end level; manhole 0 therefore also
        /// returns StartLevel here, unrounded.
        /// </summary>
        public override double GetPipeBottomLevelAtManhole(int manholeIndex)
        {
            if (manholeIndex == 0)
            {
                return StartLevel;
            }

            if (manholeIndex == m_manholesCount - 1)
            {
                return EndLevel;
            }

            return base.GetPipeBottomLevelAtManhole(manholeIndex);
        }
    }

    /// <summary>
    /// Расчетчик высотных меток, основанный на определении колодца,
    /// ниже уровня рельефа
    /// </summary>
    public class BelowTerrainLevelsCalculator : NetworkManholeLevelsCalculator
    {
        /// <summary>
        /// Заглубление ниже уровня рельефа
        /// </summary>
        public double BelowTerrainLevel { get; set; }

        /// <summary>
        /// Растровый слой с уровнем рельефа
        /// </summary>
        public IRasterLayer SurfaceGrid { get; set; }

        /// <summary>
        /// Система координат проекции для <see cref="SurfaceGrid"/>
        /// </summary>
        public ISpatialReference MapSpatialReference { get; set; }

        private List<GridTerrain.TerrainPoint> m_terrainLevels;

        /// <summary>
        /// Выполняет все предварительные вычисления необходимые для дальнейшего
        /// вызова метода GetManholeBindingLevel
        /// </summary>
        public override void Prepare(IList<IManholeToCreate> manholes)
        {
            m_terrainLevels = new List<GridTerrain.TerrainPoint>();
            // Manhole locations are sampled against the grid in one profile call; the resulting
            // list is indexed in the same order as the manholes.
            GridTerrain terrain = new GridTerrain(SurfaceGrid, MapSpatialReference);
            var points = new List<IPoint>(manholes.Count);
            for (int i = 0; i < manholes.Count; i++)
            {
                points.Add(manholes[i].Location);
            }
            m_terrainLevels = terrain.GetProfileByGrid(points);
        }

        public override double GetManholeBindingLevel(int manholeIndex)
        {
            // A profile shorter than the manhole list counts as unprepared, so indexes past it
            // throw.
            if (m_terrainLevels == null || manholeIndex >= m_terrainLevels.Count)
            {
                throw new System.InvalidOperationException("Can't perform operation without preparing on valid raster layer");
            }
            // The depth is subtracted from the terrain value before rounding; terrain 152.347,
            // depth 2 and Precision 1 give 150.3.
            return System.Math.Round(m_terrainLevels[manholeIndex].Y - BelowTerrainLevel, Precision);
        }
    }

    /// <summary>
    /// Расчетчик высотных меток, определяющий высоту только для первого и последнего
    /// колодца
    /// </summary>
    public class DummyManholeLevelsCalculator : NetworkManholeLevelsCalculator
    {
        public double StartLevel { get; set; }

        public double EndLevel { get; set; }

        private int m_manholesCount;

        public override void Prepare(IList<IManholeToCreate> manholes)
        {
            m_manholesCount = manholes.Count;
        }

        /// <summary>
        /// Only the end manholes get a level; every other index yields NaN, so callers must handle
        /// NaN for intermediate manholes.
        /// </summary>
        public override double GetManholeBindingLevel(int manholeIndex)
        {
            if (manholeIndex == 0)
            {
                return StartLevel;
            }
            // With a single manhole both checks point to index 0, and the first one wins, so
            // StartLevel is returned.
            if (manholeIndex == m_manholesCount - 1)
            {
                return EndLevel;
            }
            return double.NaN;
        }
    }
}
