using System;

namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// A map item that also keeps the row it had in the date index, so items with equal keys sort
    /// in their original (time) order.
    /// </summary>
    public class DataMapItemWOrigIndex<T> : DataMapItem<T>
        where T : IComparable
    {
        private int origIndex;

        public int OrigIndex
        {
            get { return origIndex; }
        }

        public DataMapItemWOrigIndex(T key, long bytePos, int origIndex)
            : base(key, bytePos)
        {
            this.origIndex = origIndex;
        }

        public override int CompareTo(object obj)
        {
            int result = base.CompareTo(obj);
            DataMapItemWOrigIndex<T> other = obj as DataMapItemWOrigIndex<T>;
            if (result == 0 && other != null)
            {
                result = origIndex.CompareTo(other.origIndex);
            }
            return result;
        }
    }
}
