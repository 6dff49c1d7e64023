using System;

namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// For internal use by EventLogDataMapping class.  This class represents an individual record
    /// of the Log data that can be searched by the parent class for navigation of the Log file.
    /// 
    /// This is a generic class that can hold any type of key that requires the CompareTo method to 
    /// be overridden for Comparison purposes.
    /// </summary>
    /// <typeparam name="T">Any key type that requires the comparison method should be used here.</typeparam>
    public class DataMapItem<T> : IComparable
        where T : IComparable
    {
        /// <summary>
        /// Pairs a key with a byte offset in the log file, so the record can be reached by seeking.
        /// </summary>
        private T key;
        private long bytePos;

        public T Key
        {
            get { return key; }
        }
        public long BytePos
        {
            get { return bytePos; }
        }

        public DataMapItem(T key, long bytePos)
        {
            this.key = key;
            this.bytePos = bytePos;
        }

        /// <summary>
        /// Compares keys of this object to the passed object
        /// </summary>
        /// <param name="obj">obj must be of type DataMapItem</param>
        /// <returns>The result of comparison of the two keys.  Else 0 if objects are not comparable</returns>
        public virtual int CompareTo(object obj)
        {
            int result = 0;
            if (obj is DataMapItem<T>)
            {
                DataMapItem<T> temp = obj as DataMapItem<T>;
                result = Key.CompareTo(temp.Key);
            }
            else
            {
                throw new InvalidCastException("Object must be of type DataMapItem");
            }
            return result;
        }
    }
}
