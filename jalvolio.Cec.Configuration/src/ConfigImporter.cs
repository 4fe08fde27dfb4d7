/*
 * Loads the application's configuration XML, from a caller's stream or from
 * InternalConfigData.GetData(), into one static XDocument and turns its sections into static lists
 * of typed entries. InitConfiguration is the entry point: it loads the document and then calls the
 * section readers in a fixed order, each reading the shared xdocument and replacing one static
 * property. Because every result is static, a later call overwrites earlier results for all
 * readers. The outcome is reported as a bool plus a text log of [DEBUG] and [EDITOR_EXCEPTION]
 * lines, not by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using jalvolio.Cec.CeContracts;
using System.Xml;
using System.IO;
using jalvolio.Cec.Configuration.Properties;

namespace jalvolio.Cec.Configuration
{
    public class ConfigImporter
    {
        public static string StaticNullIecVariableId = "v0000";

        public static bool IsConfigInternal { get; set; }

        #region Statics
        public static string StaticLocalVarString = "LocalVar";

        public static string StaticTimerVarString = "TimerVar";

        public static string StaticInputVarString = "InputVar";

        public static string StaticOutputVarString = "OutputVar";

        public static string StaticCeCauseString = "Cause";

        public static string StaticCeEffectString = "Effect";
        #endregion

        /// <summary>
        /// Shared by all section readers and set only in InitConfiguration. If
        /// InitValidationEntries is called before any load, it hits a null reference here and turns
        /// it into its exception message.
        /// </summary>
        private static XDocument xdocument;

        /// <summary>
        /// Each list property below is replaced on every InitConfiguration call, never appended to,
        /// and stays null until the first call reaches its reader.
        /// </summary>
        public static List<IConfigEntryDataType> ConfigDataTypes { get; set; }

        public static List<IConfigEntryActCond> ConfigActConds { get; set; }

        public static List<IConfigEntryFunction> ConfigFunctions { get; set; }

        public static List<IConfigEntryScope> ConfigScopes { get; set; }

        public static List<IConfigEntryTimeFunction> ConfigTimeFunctions { get; set; }

        public static List<IConfigEntryIntersectionValue> ConfigIntersectionValues { get; set; }

        public static IConfigEntryStaticConstants ConfigStaticConstants { get; set; }

        public static List<IValidationEntry> ValidationEntries { get; set; }

        /// <summary>
        /// Returns true only when the load and the seven section readers all finish without
        /// throwing. Validation problems do not make it return false, because InitValidationEntries
        /// catches its own errors and only adds text to message.
        /// </summary>
        public static bool InitConfiguration(Stream configStream, out string message)
        {
            message = String.Empty;

            try
            {
                XmlTextReader xreader = null;
                // A null stream selects the data from InternalConfigData.GetData() instead of
                // failing.
                if (configStream != null)
                {
                    xreader = new XmlTextReader(configStream);
                }
                else
                {
                    xreader = new XmlTextReader(InternalConfigData.GetData());
                }
                // With no resolver, external DTDs or entities referenced by the XML are not
                // fetched while loading.
                xreader.XmlResolver = null;
                // The whole document is read into memory before any section is parsed, so
                // malformed XML throws here and is reported by the catch below.
                xdocument = XDocument.Load(xreader);

                // Sections are read in this order. An exception in one reader skips the rest, so
                // the later properties keep what they held from an earlier call (or null). The
                // failing list is left as its fresh empty list, and the static constants as a
                // partly filled object.
                InitConfigDataTypes();
                InitConfigScopes();
                InitConfigFunctions();
                InitConfigTimeFunctions();
                InitConfigIntersectionValues();
                InitConfigActConds();
                InitConfigStaticConstants();
                // Only this step adds text on success, and its text begins with a line break.
                message += InitValidationEntries();

                // On full success message reads "\r\n[DEBUG] Import validation entries
                // successfully...\r\n[DEBUG] Import configuration successfully...". If validation
                // failed, the validation exception line comes first, followed by this line.
                message += "\r\n[DEBUG] Import configuration successfully...";

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from loading or a section reader lands here, including the
                // rethrown ArgumentNullException and null references from missing elements.
                // Nothing was appended before the failing step, so message holds only this line.
                message += "[EDITOR_EXCEPTION] Exception in 'ConfigImporter' " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads three child elements of the static-constants section, each supplying an Id and a
        /// Value attribute, plus a CRC attribute on the section itself. The object is created
        /// before reading, so a missing child or attribute leaves a partly filled instance when the
        /// NullReferenceException escapes to InitConfiguration.
        /// </summary>
        private static void InitConfigStaticConstants()
        {
            ConfigStaticConstants = new ConfigEntryStaticConstants();
            try
            {
                // Element returns null for a missing name, so a missing app, configuration or
                // section element makes the next call throw NullReferenceException. The catch
                // below only handles ArgumentNullException, so this exception goes straight up.
                XElement staticConstants = xdocument.Element(Settings.Default.App).Element(Settings.Default.Configuration).Element(Settings.Default.StaticConstants);
                ConfigStaticConstants.CeForcedId = staticConstants.Element(Settings.Default.Forced).Attribute(Settings.Default.Id).Value;
                ConfigStaticConstants.CeBypassedId = staticConstants.Element(Settings.Default.Bypassed).Attribute(Settings.Default.Id).Value;
                ConfigStaticConstants.CeNULLId = staticConstants.Element(Settings.Default.Null).Attribute(Settings.Default.Id).Value;
                ConfigStaticConstants.CeForcedString = staticConstants.Element(Settings.Default.Forced).Attribute(Settings.Default.Value).Value;
                ConfigStaticConstants.CeBypassedString = staticConstants.Element(Settings.Default.Bypassed).Attribute(Settings.Default.Value).Value;
                ConfigStaticConstants.CeNULLString = staticConstants.Element(Settings.Default.Null).Attribute(Settings.Default.Value).Value;
                // The CRC is copied as text, and nothing here computes or compares it.
                ConfigStaticConstants.CRC = staticConstants.Attribute(Settings.Default.CRC).Value;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one ConfigEntryActCond per matching child of the activation-condition section, in
        /// document order. All five attributes are required, and an element lacking any of them
        /// aborts the whole list.
        /// </summary>
        private static void InitConfigActConds()
        {
            // Replaced by the query result below. It stays empty if the query throws, because
            // ToList assigns only after every element has been read.
            ConfigActConds = new List<IConfigEntryActCond>();
            try
            {
                // The cast to the interface lets the query yield the List<IConfigEntryActCond>
                // type of the property directly.
                ConfigActConds = (from elem in xdocument.Element(Settings.Default.App).Element(Settings.Default.Configuration).Element(Settings.Default.ActivationConditionLists).Elements(Settings.Default.ActCondition)
                                  select (IConfigEntryActCond)new ConfigEntryActCond()
                                  {
                                      Id = elem.Attribute(Settings.Default.Id).Value,
                                      ActCondValue = elem.Attribute(Settings.Default.Value).Value,
                                      ShortValue = elem.Attribute(Settings.Default.Short).Value,
                                      Group = elem.Attribute(Settings.Default.Group).Value,
                                      CRC = elem.Attribute(Settings.Default.CRC).Value
                                  }).ToList();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same pattern as the other list readers for the intersection-values section.
        /// Its IsSetting flag uses the XAttribute-to-bool conversion.
        /// </summary>
        private static void InitConfigIntersectionValues()
        {
            ConfigIntersectionValues = new List<IConfigEntryIntersectionValue>();
            try
            {
                ConfigIntersectionValues = (from elem in xdocument.Element(Settings.Default.App).Element(Settings.Default.Configuration).Element(Settings.Default.IntersectionValues).Elements(Settings.Default.IsEntry)
                                            select (IConfigEntryIntersectionValue)new ConfigEntryIntersectionValue()
                                            {
                                                // Casting an XAttribute to bool throws
                                                // ArgumentNullException when the attribute is
                                                // missing and FormatException for text that is not a
                                                // boolean such as "true" or "1". Only the former is
                                                // caught, and it is rethrown.
                                                Id = elem.Attribute(Settings.Default.Id).Value,
                                                IntersectionValue = elem.Attribute(Settings.Default.Value).Value,
                                                Description = elem.Attribute(Settings.Default.Description).Value,
                                                IsSetting = (bool)elem.Attribute(Settings.Default.IsSetting),
                                                CRC = elem.Attribute(Settings.Default.CRC).Value
                                            }).ToList();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the data-type section into ConfigEntryDataType objects, taking the boolean flag
        /// through the XAttribute-to-bool conversion.
        /// </summary>
        private static void InitConfigDataTypes()
        {
            ConfigDataTypes = new List<IConfigEntryDataType>();
            try
            {
                ConfigDataTypes = (from elem in xdocument.Element(Settings.Default.App).Element(Settings.Default.Configuration).Element(Settings.Default.Datatypes).Elements(Settings.Default.Datatype)
                                   select (IConfigEntryDataType)new ConfigEntryDataType()
                                   {
                                       // Example: an element with id "d1", value "BOOL" and flag
                                       // "1" yields DatatypeValue "BOOL" and IsBooleanDataType
                                       // true. A flag of "true" gives the same result.
                                       Id = elem.Attribute(Settings.Default.Id).Value,
                                       DatatypeValue = elem.Attribute(Settings.Default.Value).Value,
                                       IsBooleanDataType = (bool)elem.Attribute(Settings.Default.IsBoolean),
                                       Group = elem.Attribute(Settings.Default.Group).Value,
                                       CRC = elem.Attribute(Settings.Default.CRC).Value
                                   }).ToList();
            }
            catch (ArgumentNullException ex)
            {
                // Rethrown so that InitConfiguration reports it and returns false.
                throw ex;
            }
        }

        /// <summary>
        /// Reads the scope section into ConfigEntryScope objects. IsInternal comes from a boolean
        /// attribute, so a missing flag fails the whole list instead of defaulting to false.
        /// </summary>
        private static void InitConfigScopes()
        {
            ConfigScopes = new List<IConfigEntryScope>();
            try
            {
                ConfigScopes = (from elem in xdocument.Element(Settings.Default.App).Element(Settings.Default.Configuration).Element(Settings.Default.ScopeList).Elements(Settings.Default.Scope)
                                select (IConfigEntryScope)new ConfigEntryScope()
                                {
                                    Id = elem.Attribute(Settings.Default.Id).Value,
                                    ScopeValue = elem.Attribute(Settings.Default.Value).Value,
                                    IsInternal = (bool)elem.Attribute(Settings.Default.IsInternal),
                                    CRC = elem.Attribute(Settings.Default.CRC).Value
                                }).ToList();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Reads the function section, and each function element needs id, value, synchronize flag
        /// and CRC attributes.
        /// </summary>
        private static void InitConfigFunctions()
        {
            ConfigFunctions = new List<IConfigEntryFunction>();
            try
            {
                ConfigFunctions = (from elem in xdocument.Element(Settings.Default.App).Element(Settings.Default.Configuration).Element(Settings.Default.FunctionLists).Elements(Settings.Default.Function)
                                   select (IConfigEntryFunction)new ConfigEntryFunction()
                                   {
                                       Id = elem.Attribute(Settings.Default.Id).Value,
                                       FunctionValue = elem.Attribute(Settings.Default.Value).Value,
                                       IsSynchronize = (bool)elem.Attribute(Settings.Default.IsSynchronize),
                                       CRC = elem.Attribute(Settings.Default.CRC).Value
                                   }).ToList();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors InitConfigFunctions for the time-function section, producing
        /// ConfigEntryTimeFunction objects with the same synchronize flag.
        /// </summary>
        private static void InitConfigTimeFunctions()
        {
            ConfigTimeFunctions = new List<IConfigEntryTimeFunction>();
            try
            {
                ConfigTimeFunctions = (from elem in xdocument.Element(Settings.Default.App).Element(Settings.Default.Configuration).Element(Settings.Default.TimeFunctionsLists).Elements(Settings.Default.TimeFunction)
                                       select (IConfigEntryTimeFunction)new ConfigEntryTimeFunction()
                                       {
                                           Id = elem.Attribute(Settings.Default.Id).Value,
                                           TimeFunctionValue = elem.Attribute(Settings.Default.Value).Value,
                                           IsSynchronize = (bool)elem.Attribute(Settings.Default.IsSynchronize),
                                           CRC = elem.Attribute(Settings.Default.CRC).Value
                                       }).ToList();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Public and callable on its own, but it reads the xdocument left by the last load. Unlike
        /// the section readers it uses literal names and looks for the validation section directly
        /// under the app element, not under the configuration element. It never throws: any failure
        /// becomes the returned "[EDITOR_EXCEPTION] " text.
        /// </summary>
        public static String InitValidationEntries()
        {
            string res = String.Empty;

            // Reset before reading, so a failed import never leaves entries from a previous call
            // behind.
            ValidationEntries = new List<IValidationEntry>();
            try
            {
                // Entries are added one at a time. An element missing an attribute stops the loop,
                // but every entry read before it stays in the list.
                foreach (XElement elem in xdocument.Element(Settings.Default.App).Element("validation").Elements("valentry"))
                {
                    // CanEmpty needs boolean text such as "true" or "1". A missing or malformed
                    // value is caught below like any other error.
                    ValidationEntry newEntry = new ValidationEntry()
                    {
                        ValidationId = elem.Attribute(Settings.Default.Id).Value,
                        TargetId = elem.Attribute("targetid").Value,
                        CanEmpty = (bool)elem.Attribute("canempty"),
                        RegularExpression = elem.Attribute("regex").Value,
                        MessageRefId = elem.Attribute("messageid").Value,
                        Description = elem.Attribute("description").Value,
                        CRC = elem.Attribute(Settings.Default.CRC).Value
                    };
                    ValidationEntries.Add(newEntry);
                }
            }
            catch (Exception ex)
            {
                return "[EDITOR_EXCEPTION] " + ex.Message;
            }

            // res is still empty here, so success returns a line break followed by the debug text.
            return res + "\r\n[DEBUG] Import validation entries successfully...";
        }

    }



}
