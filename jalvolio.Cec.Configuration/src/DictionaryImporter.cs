/*
 * Loads localized text from XML into a static key-to-text dictionary shared by the whole process.
 * InitDictionary replaces ConfigDictionary on each call and reads each entry under the app root's
 * guidictionary element, keeping the value whose lang attribute equals langId. A supplied stream
 * tolerates missing languages and repeated keys. With a null stream, built-in data is read
 * instead, and the first such problem stops loading. DictionaryEntry is not used by the importer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using jalvolio.Cec.Configuration.Properties;

namespace jalvolio.Cec.Configuration
{
    public class DictionaryImporter
    {
        public static bool IsConfigInternal { get; set; }
        public static Dictionary<string, string> ConfigDictionary { get; set; }
        public static void InitDictionary(Stream dictStream, string langId)
        {
            // Replaced before parsing, so a failed load leaves an empty or partial dictionary, not
            // the previous one.
            ConfigDictionary = new Dictionary<string, string>();


            XDocument xdoc = null;
            if (dictStream != null)
            {

                // Load sits outside the try, so malformed XML throws to the caller; a null
                // XmlResolver keeps external resources from being resolved.
                xdoc = XDocument.Load(new XmlTextReader(dictStream) { XmlResolver = null });
                // Any exception, such as an entry lacking a lang or key attribute, silently ends
                // loading and keeps the entries added so far.
                try
                {
                    foreach (XElement xEntry in xdoc.Element(Settings.Default.App).Element("guidictionary").Elements("entry"))
                    {
                        string lookupValue = String.Empty;

                        // An entry with no value for langId is skipped, and loading goes on
                        // with the entries after it.
                        lookupValue = xEntry.Elements(Settings.Default.Value).Where(fElem => fElem.Attribute("lang").Value == langId).Select(fElem => fElem.Value).FirstOrDefault();
                        if (lookupValue == null)
                            continue;
                        // A repeated key keeps the value read first, and loading goes on.
                        if (!ConfigDictionary.ContainsKey(xEntry.Attribute("key").Value))
                            ConfigDictionary.Add(xEntry.Attribute("key").Value, lookupValue);

                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {

                xdoc = XDocument.Load(new XmlTextReader(InternalDictionaryEntries.GetData()));
                try
                {
                    foreach (XElement xEntry in xdoc.Element(Settings.Default.App).Element("guidictionary").Elements("entry"))
                    {
                        string lookupValue = String.Empty;

                        // First throws when no value matches langId, and Add throws on a repeated
                        // key; either ends loading through the catch below.
                        lookupValue = xEntry.Elements(Settings.Default.Value).Where(fElem => fElem.Attribute("lang").Value == langId).Select(fElem => fElem.Value).First();
                        ConfigDictionary.Add(xEntry.Attribute("key").Value, lookupValue);

                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
    /// <summary>
    /// class for the content of Dictionary-Entry objects
    /// </summary>
    public class DictionaryEntry
    {
        public string DictKey { get; set; }
        public string DictDesc { get; set; }
        public string DictValueEn { get; set; }
        public string DictValueDe { get; set; }
        public string PropWidth { get; set; }

    }
}
