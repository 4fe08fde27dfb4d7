/*
 * Reads a framework-variable XML stream into the static FrameVars list, adding one
 * FrameworkVariable per variable element that has at least one attribute. Each of seven known
 * attributes is copied and marked read-only when present, or set to an empty string and left
 * editable when absent. InitFrameworkVariables resets FrameVars, loads the stream into its own
 * static XDocument and returns a log of [DEBUG] lines, or an [EDITOR_EXCEPTION] line if reading
 * the elements fails.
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
    public class VariableImporter
    {
        /// <summary>
        /// Separate from ConfigImporter's document and holds the last loaded variable file.
        /// </summary>
        private static XDocument xdocument;

        public static bool IsConfigInternal { get; set; }

        public static List<IFrameworkVariable> FrameVars { get; set; }

        /// <summary>
        /// isempty lets the caller skip importing even when a stream is given. Either way FrameVars
        /// ends up as a new list, which is empty on that early return.
        /// </summary>
        public static String InitFrameworkVariables(Stream varStream, bool isempty)
        {
            string res = String.Empty;

            // Cleared first, so every call drops variables from a previous import, including calls
            // that return early.
            FrameVars = new List<IFrameworkVariable>();

            if (isempty || varStream == null)
            {
                return "[DEBUG] Cannot import variables!";
            }

            if (varStream != null)
            {
                XmlTextReader varReader = new XmlTextReader(varStream);
                // External DTDs and entities are not resolved while loading.
                varReader.XmlResolver = null;
                // Load sits outside the try, so malformed XML throws to the caller instead of
                // becoming an [EDITOR_EXCEPTION] message.
                xdocument = XDocument.Load(varReader);
                try
                {

                    // Only direct variable children of the variables section under the app element
                    // are read. A missing app or variables element throws NullReferenceException,
                    // which the catch turns into the returned message.
                    foreach (XElement elem in xdocument.Element(Settings.Default.App).Element("variables").Elements("variable"))
                    {
                        // Elements without any attribute are skipped silently and add no log line.
                        if (elem.Attributes().Count() > 0)
                        {
                            FrameworkVariable newEntry = new FrameworkVariable();
                            // Example: a variable with only iecname "x" and datatype "BOOL" gets
                            // read-only IecName "x" and Datatype "BOOL" and empty, editable Scope,
                            // OpcPath, CecName, Pid and Description. It logs "Variable imported:
                            // x".
                            if (elem.Attributes("iecname").Count() > 0)
                            {
                                newEntry.IecName = elem.Attribute("iecname").Value;
                                newEntry.IecNameIsReadonly = true;

                                res += "\r\n[DEBUG] Variable imported: " + newEntry.IecName;
                            }
                            else
                            {
                                newEntry.IecName = String.Empty;
                                newEntry.IecNameIsReadonly = false;
                                // The entry is still added to FrameVars, and the warning only
                                // appears in the returned text.
                                res += "\r\n[DEBUG] Warning: 'IecName' empty! Variable not used!";
                            }

                            if (elem.Attributes("datatype").Count() > 0)
                            {
                                newEntry.Datatype = elem.Attribute("datatype").Value;
                                newEntry.DatatypeIsReadonly = true;
                            }
                            else
                            {
                                newEntry.Datatype = String.Empty;
                                newEntry.DatatypeIsReadonly = false;
                                res += "\r\n[DEBUG] Warning: 'Datatype' empty! Variable not used!";
                            }

                            if (elem.Attributes("scope").Count() > 0)
                            {
                                newEntry.Scope = elem.Attribute("scope").Value;
                                newEntry.ScopeIsReadonly = true;
                            }
                            else
                            {
                                // A missing scope, OPC path, CEC name, pid or description produces
                                // no warning line.
                                newEntry.Scope = String.Empty;
                                newEntry.ScopeIsReadonly = false;
                            }

                            if (elem.Attributes("opcpathname").Count() > 0)
                            {
                                newEntry.OpcPath = elem.Attribute("opcpathname").Value;
                                newEntry.OpcPathIsReadonly = true;
                            }
                            else
                            {
                                newEntry.OpcPath = String.Empty;
                                newEntry.OpcPathIsReadonly = false;
                            }

                            if (elem.Attributes("cecname").Count() > 0)
                            {
                                newEntry.CecName = elem.Attribute("cecname").Value;
                                newEntry.CecNameIsReadonly = true;
                            }
                            else
                            {
                                newEntry.CecName = String.Empty;
                                newEntry.CecNameIsReadonly = false;
                            }

                            if (elem.Attributes("pid").Count() > 0)
                            {
                                newEntry.Pid = elem.Attribute("pid").Value;
                                newEntry.PidIsReadonly = true;
                            }
                            else
                            {
                                newEntry.Pid = String.Empty;
                                newEntry.PidIsReadonly = false;
                            }

                            if (elem.Attributes("description").Count() > 0)
                            {
                                newEntry.Description = elem.Attribute("description").Value;
                                newEntry.DescriptionIsReadonly = true;
                            } 
                            else
                            {
                                newEntry.Description = String.Empty;
                                newEntry.DescriptionIsReadonly = false;
                            }

                            // Entries keep document order.
                            FrameVars.Add(newEntry);
                        }

                    }

                }
                catch (Exception ex)
                {
                    // The debug lines collected so far are dropped, while entries already added
                    // stay in FrameVars.
                    return "[EDITOR_EXCEPTION] " + ex.Message;
                }
            }

            // With two imported variables "a" and "b" this returns "\r\n[DEBUG] Variable imported:
            // a\r\n[DEBUG] Variable imported: b\r\n[DEBUG] Import variables successfully...".
            return res + "\r\n[DEBUG] Import variables successfully...";
        }

    }


}
