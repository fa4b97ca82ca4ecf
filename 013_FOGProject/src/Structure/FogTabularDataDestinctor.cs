using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Structure {
	/// <summary>
	/// Tells attribute-only data apart from spatial classes by shape type: multipoint means
	/// tabular.
	/// </summary>
	public class FogTabularDataDestinctor {

		private static FogTabularDataDestinctor m_destinctorSingleton;

		/// <summary>Получает разделитель табличных данных и пространственных объектов (и таблиц).</summary>
		public static FogTabularDataDestinctor Default {
			get {
				// Lazy creation with no locking, so two threads could each create an instance; the
				// instances have no state, so either one gives the same answers.
				if (m_destinctorSingleton == null)
					m_destinctorSingleton = new FogTabularDataDestinctor();
				return m_destinctorSingleton;
			}
		}

		private FogTabularDataDestinctor() { }

		/// <summary>
		/// Определяет, является ли датасет табличными данными.
		/// </summary>
		/// <param name="dataset">Датасет.</param>
		/// <returns>Значение, определяющее табличные данные</returns>
		public bool IsTabularDataDataset(IDataset dataset) {
			// Any dataset that is not a feature class, such as a plain table, is reported as not
			// tabular.
			return dataset is IFeatureClass && ((IFeatureClass)dataset).ShapeType == esriGeometryType.esriGeometryMultipoint;
		}

		/// <summary>
		/// Определяет, является ли класс объектов табличными данными.
		/// </summary>
		/// <param name="featureClass">Класс объектов.</param>
		/// <returns>Значение, определяющее табличные данные</returns>
		public bool IsTabularDataClass(IFeatureClass featureClass) {
			return featureClass != null && featureClass.ShapeType == esriGeometryType.esriGeometryMultipoint;
		}

	}
}
