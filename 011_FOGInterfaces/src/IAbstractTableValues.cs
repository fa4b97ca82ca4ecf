/*
 * Table data with a point count, clearing and a modified notice; through ISupportInitialize it
 * also gets BeginInit and EndInit to bracket batch setup.
 */
using System.ComponentModel;

namespace FOG.Interfaces {
    public interface IAbstractTableValues: ISupportInitialize {
        int PointCount { get; }

        void Clear();

		void OnModified();
    }
}
