/*
 * A case-insensitive string-to-string map for INI entries, built on DictionaryBase. Each entry is
 * stored under its uppercased key as an IniKeyValuePair that keeps the key as last written.
 * Lookups therefore ignore case, while Keys returns the original spelling for output. The On*
 * overrides restrict stored entries to string keys and IniKeyValuePair values.
 */
using System;
using System.Collections;

namespace Jalvolio.PowerMap.Device
{
    public class IniStringDictionary : DictionaryBase
    {
      public string this[string key]
      {
          get
          {
              // A missing key yields null from the underlying table rather than throwing.
              IniKeyValuePair k = ((IniKeyValuePair)(Dictionary[key.ToUpper()]));
			  if (k == null)
				  return null;
              return k.Value;
          }
          set
          {
              // Each set replaces the whole pair, so the key spelling of the last write wins:
              // setting "Baud" then "BAUD" leaves one entry, listed as "BAUD".
              IniKeyValuePair k = new IniKeyValuePair();
              k.Key = key;
              k.Value = value;
              Dictionary[key.ToUpper()] = k;
          }
      }
      public ICollection Keys
      {
          get
          {
              // Returns a new list of original-spelling keys in the hash table's enumeration
              // order, not the order in which entries were added.
              ArrayList ret = new ArrayList();
              foreach (string key in Dictionary.Keys)
              {
                  IniKeyValuePair k = (IniKeyValuePair)Dictionary[key];
                  ret.Add(k.Key);
              }
              return ret;
          }
      }
      public ICollection Values
      {
          get
          {
              ArrayList ret = new ArrayList();
              foreach (string key in Dictionary.Keys)
              {
                  IniKeyValuePair k = (IniKeyValuePair)Dictionary[key];
                  ret.Add(k.Value);
              }
              return ret;
          }
      }
      public void Add(string key, string value)
      {
          IniKeyValuePair k = new IniKeyValuePair();
          k.Key = key;
          k.Value = value;
          // Unlike the indexer, this goes through the table's Add, which throws if the uppercased
          // key already exists.
          Dictionary.Add(key.ToUpper(), k);
      }
      public bool Contains(string key)
      {
          return (Dictionary.Contains (key.ToUpper()));
      }
      public void Remove(string key)
      {
          Dictionary.Remove(key.ToUpper());
      }
      /// <summary>
      /// Values are always wrapped in IniKeyValuePair by this class, so a null string value still
      /// passes this check.
      /// </summary>
      protected override void OnInsert(Object key, Object value)
      {
          if (key.GetType() != typeof(System.String))
              throw new ArgumentException("key must be of type String.", "key");

          if (value.GetType() != typeof(IniKeyValuePair))
              throw new ArgumentException(
                  "value must be of type IniKeyValuePair.", "value");
      }
      protected override void OnRemove(Object key, Object value)
      {
          if (key.GetType() != typeof(System.String))
              throw new ArgumentException("key must be of type String.", "key");
      }
      protected override void OnSet(Object key, Object oldValue, Object newValue)
      {
          if (key.GetType() != typeof(System.String))
              throw new ArgumentException("key must be of type String.", "key");
          if (newValue.GetType() != typeof(IniKeyValuePair))
              throw new ArgumentException(
                  "newValue must be of type IniKeyValuePair.", "newValue");
      }
      /// <summary>
      /// Runs for every add, set and remove before the more specific hooks.
      /// </summary>
      protected override void OnValidate(Object key, Object value)
      {
          if (key.GetType() != typeof(System.String))
              throw new ArgumentException("key must be of type String.", "key");
          if (value.GetType() != typeof(IniKeyValuePair))
              throw new ArgumentException(
                  "value must be of type IniKeyValuePair.", "value");
      }
    }
}
