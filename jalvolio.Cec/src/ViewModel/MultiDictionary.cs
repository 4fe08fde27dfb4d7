/*
 * Maps each key to a list of values, creating the list on the first add and removing the key once
 * its list becomes empty.
 */
using System;
using System.Collections.Generic;

namespace jalvolio.Cec.ViewModel
{
    public class MultiDictionary<T, K> : Dictionary<T, List<K>>
    {
        /// <summary>
        /// Also replaces a null list stored directly under the key, so adds never reach a null
        /// list.
        /// </summary>
        void EnsureKey(T key)
        {
            if (!ContainsKey(key))
            {
                this[key] = new List<K>(1);
            }
            else
            {
                if (this[key] == null)
                {
                    this[key] = new List<K>(1);
                }
            }
        }

        public void AddValue(T key, K newItem)
        {
            EnsureKey(key);
            this[key].Add(newItem);
        }

        public void AddValues(T key, IEnumerable<K> newItems)
        {
            EnsureKey(key);
            this[key].AddRange(newItems);
        }

        /// <summary>
        /// Returns true whenever the key exists, even if the value was not in its list; removing
        /// the only callback under a key deletes the key itself.
        /// </summary>
        public bool RemoveValue(T key, K value)
        {
            if (!ContainsKey(key)) return false;
            this[key].Remove(value);
            if (this[key].Count == 0)
                Remove(key);
            return true;
        }

        public bool RemoveAllValue(T key, Predicate<K> match)
        {
            if (!ContainsKey(key)) return false;
            this[key].RemoveAll(match);
            if (this[key].Count == 0)
                Remove(key);
            return true;
        }
    }
}
