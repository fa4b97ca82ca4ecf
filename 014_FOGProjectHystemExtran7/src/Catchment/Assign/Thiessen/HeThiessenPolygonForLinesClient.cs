/*
 * Splits one catchment polygon into Thiessen polygons around lines built from connection point
 * features, producing partial runoff assignments. Build validates the input and initializes
 * progress bars, the geometry factory and the ConnectionPoint element. It projects the polygon
 * into the points' spatial reference to build the input lines, then into the diagram's reference
 * for the Thiessen builder. Each input line's assignment is recorded in the result before the
 * diagram is built, and the polygons and excluded object ids are added after it. Structure must be
 * set before Build is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ProgressBars;
using Thiessen;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using ThiessenGeometry;
using IThiessenResultPolygonsCollection = Thiessen.IThiessenResultPolygonsCollection;
using DotSpatialPolygonConverter = FOG.Project.HystemExtran7.ExportImport.DotSpatialPolygonConverter;
using IPolygon = ESRI.ArcGIS.Geometry.IPolygon;
using IProjectedCoordinateSystem = ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem;
using ISpatialReference = ESRI.ArcGIS.Geometry.ISpatialReference;
using ISpatialReferenceTolerance = ESRI.ArcGIS.Geometry.ISpatialReferenceTolerance;
using IUnknownCoordinateSystem = ESRI.ArcGIS.Geometry.IUnknownCoordinateSystem;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
   /// <summary>
   ///    Класс для разбиения полигона на полигоны Тиссена по линиям входов в водосборные зоны.
   /// </summary>
   internal class HeThiessenPolygonForLinesClient
   {
      #region Fields and Properties

      /// <summary>
      ///    Допуск построения диаграммы Тиссена (в метрах).
      /// </summary>
      private const double THIESSEN_TOLERANCE_M = 0.25;

      /// <summary>
      ///    Структура расчётной модели.
      /// </summary>
      public IFogStructure Structure { get; set; }

      /// <summary>
      ///    Элемент входов в водосборные зоны.
      /// </summary>
      private IFogElement ConnectionPointElement { get; set; }

      /// <summary>
      ///    Основной прогрессбар.
      /// </summary>
      public IFogProgressBar ProgressDialog { get; set; }

      /// <summary>
      ///    Вспомогательный прогрессбар.
      /// </summary>
      public IFogProgressBar AuxiliaryProgressBar { get; set; }

      #endregion

      #region Public Interface

      /// <summary>
      ///    Разбивает полигон на полигоны Тиссена по линиям входов в водосборные зоны.
      /// </summary>
      /// <param name="areaPolygon">Разбиваемый полигон.</param>
      /// <param name="connectionPointFeatureCursor"> Курсор входов в водосборные зоны </param>
      public HeThiessenPolygonsAssignmentResult Build(string catchmentId, IPolygon areaPolygon,
         FOGCursor connectionPointFeatureCursor)
      {
         var assignmentResult = new HeThiessenPolygonsAssignmentResult();

         Validate(areaPolygon, connectionPointFeatureCursor);

         // Replaces null progress bars with dummy ones, so the cancel checks below never meet a
         // null progress bar. It also sets the static EngineGeometryFactory.Default before any
         // Thiessen geometry is created.
         Initialize();

         //Преобразование в систему координат входов в водосборные зоны.
         var pointSpatialReference = GdbUtils.GetSpatialReference(ConnectionPointElement.ESRIFeatureClass);
         // The diagram uses the calculation spatial reference unless the points' reference is
         // projected or unknown. In that case the points' reference is used.
         ISpatialReference diagramSpatialReference = Structure.CalculationSpatialReference;
         if (pointSpatialReference is IProjectedCoordinateSystem || pointSpatialReference is IUnknownCoordinateSystem)
         {
            diagramSpatialReference = pointSpatialReference;
         }
         // The 0.25 m tolerance is converted into the units of the points' reference, which the
         // line conversion below works in.
         double toleranceInDecimalDegree = CommonUtils
            .ConvertMetersToSpatialReferenceUnits(THIESSEN_TOLERANCE_M, pointSpatialReference);

         // Projecting the polygon into the points' reference lets the line conversion use it as
         // the bounding polygon in the same coordinates as the points.
         areaPolygon = GeometryUtils.Project<IPolygon>(areaPolygon, pointSpatialReference);
         GeometryUtils.Simplify(areaPolygon, true);

         ValidateProgressCancel();

         // ToList materializes the lines once, since they are enumerated here and again by the
         // builder.
         IEnumerable<HeThiessenInputLine> connectionPointsGdo = MakeThiessenLinesCollection(connectionPointFeatureCursor,
            areaPolygon, toleranceInDecimalDegree).ToList();
         foreach (HeThiessenInputLine connectionPoint in connectionPointsGdo)
         {
            assignmentResult.AddInputLineAssignment(connectionPoint);
         }

         //При несовпадении систем координат полигон перепроецируется в систему координат диаграммы.
         if (areaPolygon.SpatialReference.FactoryCode!= diagramSpatialReference.FactoryCode)
         {
            areaPolygon = GeometryUtils.Simplify(
               GeometryUtils.CopyAndProject(areaPolygon, diagramSpatialReference), true);
         }

         // The converter is given the calculation spatial reference, and its multipolygon is
         // wrapped as an engine shape for the Thiessen builder.
         IEnginePolygon diagramEnvelopePolygon =
            GeoApiGeometryFactory.GeoApiDefault.CreateEngineShape(
               DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriShape(areaPolygon,
                  Structure.CalculationSpatialReference));

         var constructionOptions = new ExtendedThiessenForLineConstructionOptions
         {
            Tolerance =
               CommonUtils.ConvertMetersToSpatialReferenceUnits(THIESSEN_TOLERANCE_M, diagramSpatialReference),
            ProgressDialogManager = ConvertToThiessenProgressBar(ProgressDialog),
            AuxiliaryProgressBar = ConvertToThiessenProgressBar(AuxiliaryProgressBar),
            ProgressTemplateMessage =
               string.Format(Properties.Resources.POLYGONS_BUILDING_TEMPLATE, catchmentId)
               + Properties.Resources.POLYGONS_BUILDING_STEP_TEMPLATE
         };

         var sr = areaPolygon.SpatialReference as ISpatialReferenceTolerance;
         // DiagramScale is set to the reciprocal of the polygon reference's XY tolerance only when
         // that tolerance is a number above 1e-5. For example, 0.001 gives a scale of 1000, while
         // a NaN or smaller tolerance leaves the option at its default.
         if (sr!=null && !double.IsNaN(sr.XYTolerance) && sr.XYTolerance > 1e-5)
         {
            constructionOptions.DiagramScale = 1 / sr.XYTolerance;
         }

         var builder = new ThiessenPolygonBuilderForLines(diagramEnvelopePolygon, connectionPointsGdo, constructionOptions);

         IThiessenResultPolygonsCollection polygonsCollection = builder.BuildPolygons();
         // Excluded object ids are taken from the builder right after building, before the
         // collection is checked.
         assignmentResult.ExcludedOids = builder.ExcludedOids;

         ValidateProgressCancel();

         // A null collection is reported as an error instead of returning an empty result.
         if (polygonsCollection == null)
         {
            throw new Exception(Properties.Resources.ERROR_POLYGON_COLLECTION_IS_EMPTY);
         }

         // Generalization with resplitting runs only when there are at least two polygons. Its
         // result replaces the collection returned by BuildPolygons.
         if (polygonsCollection.PolygonCount > 1)
         {
            builder.GeneralizeWithRespliting();
            polygonsCollection = builder.PolygonCollection;
         }

         assignmentResult.Polygons = polygonsCollection;
         return assignmentResult;
      }

      #endregion

      #region Utils

      /// <summary>
      ///    Перед разбиением полигона на составные части проверяет исходный полигон и курсор входов.
      /// </summary>
      /// <param name="areaPolygon">Разбиваемый полигон.</param>
      /// <param name="connectionPointFeatureCursor"> Курсор входов в водосборные зоны </param>
      private static void Validate(IPolygon areaPolygon, FOGCursor connectionPointFeatureCursor)
      {
         if (areaPolygon == null)
         {
            throw new ArgumentNullException(nameof(areaPolygon));
         }

         if (connectionPointFeatureCursor == null)
         {
            throw new ArgumentNullException(nameof(connectionPointFeatureCursor));
         }
      }

      /// <summary>
      ///    Обрабатывает прерывание операции пользователем, в случае если были запущены диалоги прогресс-бара.
      /// </summary>
      private void ValidateProgressCancel()
      {
         // The main progress bar is the only place cancellation is checked. Build checks it after
         // the input polygon is prepared and again after the diagram is built.
         ProgressDialog.ValidateCanceledOnce();
      }

      /// <summary>
      /// Конвертирует прогрессбар из формата приложения в формат диаграммы Тиссена.
      /// </summary>
      private IThiessenProgressBar ConvertToThiessenProgressBar(IFogProgressBar progressBar)
      {
         // A null progress bar stays null in the Thiessen options, and any other is wrapped in an
         // adapter.
         if (progressBar == null)
         {
            return null;
         }

         return new ThiessenProgressBarAdapter(progressBar);
      }

      private IEnumerable<HeThiessenInputLine> MakeThiessenLinesCollection(FOGCursor connectionPointFeatureCursor,
         IPolygon boundingPolygon, double tolerance)
      {
         // Conversion of connection point features into Thiessen input lines is delegated to a
         // converter that shares this structure and element.
         var connectionPointsManager = new ConnectionPointToThiessenLinesConverter
         {
            Structure = Structure,
            ConnectionPointElement = ConnectionPointElement
         };

         return connectionPointsManager.MakeThiessenLinesCollection(connectionPointFeatureCursor, boundingPolygon,
            tolerance);
      }

      /// <summary>
      ///    Проводит инициализацию внутренних данных класса а так же классов Thiessen.
      /// </summary>
      private void Initialize()
      {
         if (AuxiliaryProgressBar == null)
         {
            AuxiliaryProgressBar = new DummyProgressBar();
         }

         if (ProgressDialog == null)
         {
            ProgressDialog = new DummyProgressBar();
         }

         EngineGeometryFactory.Default = new GeoApiGeometryFactory();
         // Resolved from Structure on every Build call, so Structure must be set beforehand.
         ConnectionPointElement = Structure["ConnectionPoint"];
      }
      #endregion
   }
}
