/*
 * Growable list of integer axis marks, added one at a time, from an array or from another mark
 * list, and read or replaced by index.
 */
namespace FOG.Interfaces {
    public interface IAxisMarkArray {
        int Count { get; }

        void Add(int point);

        void Add(int[] points);

        void Add(IAxisMarkArray points);

        int Get(int index);

        void Clear();

        int this [int index] { get; set; }
    }
}
