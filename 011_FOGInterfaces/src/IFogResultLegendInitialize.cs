using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Interface for initializing result layer legend.
	/// </summary>
	public interface IFogResultLegendInitialize
	{
		/// <summary>
		/// Adds manual legend items
		/// </summary>
		/// <param name="labels">Array of label texts</param>
		/// <param name="values">Array of values corresponding to the labels</param>
		/// <param name="colors">Array of colors corresponding the the values</param>
		void AddManualLegendItems(string[] labels, object[] values, int[] colors);

		/// <summary>
		/// Adds manual legend items
		/// </summary>
		/// <param name="labels">Array of label texts</param>
		/// <param name="values">Array of values corresponding to the labels</param>
		/// <param name="startColor">Start color</param>
		/// <param name="endColor">End color</param>
		void AddManualLegendItems(string[] labels, object[] values, int startColor, int endColor);

		/// <summary>
		/// Adds manual legend items
		/// </summary>
		/// <param name="legendItems">Array of legend items</param>
		/// <param name="startColor">Start color</param>
		/// <param name="endColor">End color</param>
		void AddManualLegendItems(IFogResultLegendItem[] legendItems, int startColor, int endColor);

		/// <summary>
		/// Adds manual color ramp
		/// </summary>
		/// <param name="startColor">Start color</param>
		/// <param name="endColor">End color</param>
		void AddManualColorRamp(int startColor, int endColor);

		/// <summary>
		/// Adds manual color ramp
		/// </summary>
		/// <param name="colors">Colors</param>
		void AddManualColorRamp(int[] colors);		
	}
}
