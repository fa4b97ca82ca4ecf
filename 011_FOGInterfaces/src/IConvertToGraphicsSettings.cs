/*
 * Two switches for graphics conversion: replace the current element, and group the graphics that
 * are created.
 */
namespace FOG.Interfaces{
	public interface IConvertToGraphicsSettings {
		bool ReplaceCurrentElement { get; set; }

		bool GroupGraphicsElements { get; set; }
	}
}
