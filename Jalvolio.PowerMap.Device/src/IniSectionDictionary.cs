using System.Collections;

namespace Jalvolio.PowerMap.Device
{
    /// <summary>
    /// The sections of one INI file, stored under their uppercased names.
    /// </summary>
    public class IniSectionDictionary : DictionaryBase
    {
      /// <summary>
      /// A missing key yields null instead of throwing; the setter adds the key or replaces its
      /// section.
      /// </summary>
      public IniFileSection this[string key]
      {
          get
          {
              return ((IniFileSection)(Dictionary[key]));
          }
          set
          {
              Dictionary[key] = value;
          }
      }
      public ICollection Values
      {
          get
          {
              return Dictionary.Values;
          }
      }
      /// <summary>
      /// Throws when the key is already present; use the indexer to replace a section.
      /// </summary>
      public void Add(string key, IniFileSection value)
      {
          Dictionary.Add(key, value);
      }
      public bool Contains(string key)
      {
          return (Dictionary.Contains (key));
      }
    }
}
