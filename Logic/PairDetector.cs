using System;
using System.Collections.Generic;


namespace Logic
{
    /// <summary>
    /// Object to track ordered pairs that are added to it so far.
    /// </summary>
    [Serializable]
    public class PairDetector<T>
    {
        /// <summary>
        /// Every call appends, so duplicate and reversed pairs are all kept.
        /// </summary>
        public void Add(T t1, T t2)
        {
            list.Add(new Tuple<T, T>(t1, t2));
        }


        public List<Tuple<T, T>> list = new List<Tuple<T, T>>();
    }
}
