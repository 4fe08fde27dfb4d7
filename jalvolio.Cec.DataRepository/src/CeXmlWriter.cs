/*
 * Serialises a matrix model of causes, effects, intersections, variables, groups and configuration
 * into one XML document and writes it to a caller-supplied stream. SetTarget stores the stream and
 * builds an in-memory skeleton whose root holds one empty element per section. SaveAllData then
 * empties those sections, refills them by calling the per-section Save methods in a fixed order,
 * and only when all of them succeed truncates the stream, stamps a CRC over the root element and
 * saves. The skeleton document and the stream are the shared state, so SetTarget must run before
 * any Save method. Every element and attribute name comes from Settings.Default, so changing a
 * setting changes the names written to the file.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.IO;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.Helper;
using jalvolio.Cec.DataRepository.Properties;

namespace jalvolio.Cec.DataRepository
{
    /// <summary>
    /// One instance serves one target at a time; calling SetTarget again replaces both the stream
    /// and the document, including its generation timestamps.
    /// </summary>
    public class CeXmlWriter : ICeWriter
    {
        /// <summary>
        /// In-memory tree built by CreateXDocument and refilled by SaveAllData; it stays null until
        /// SetTarget runs, and every Save method dereferences it without a check.
        /// </summary>
        private XDocument xdocument;
        private bool isInit;
        /// <summary>
        /// Destination passed to SetTarget; nothing is written to it until the last step of
        /// SaveAllData, which first discards its previous content.
        /// </summary>
        private Stream currentstream;

        /// <summary>
        ///     indicates if Reader is correctly initialized
        /// </summary>
        public bool IsInit
        {
            get
            {
                return isInit;
            }
            // Only SetTarget assigns this, and only to true; no member here sets it back to false.
            private set
            {
                isInit = value;
            }
        }

        /// <summary>
        ///     Builds a new, empty xdocument skeleton in memory
        /// </summary>
        private void CreateXDocument()
        {
            // SetTarget sets the flag just before calling here, so when reached through SetTarget
            // this throws only for a null stream.
            if (currentstream == null || IsInit == false)
            {
                throw new Exception("Reader must be initialized ...");
            }
            // Date and time are formatted with the current culture's short patterns, so the stored
            // text depends on regional settings; they record when SetTarget built the skeleton,
            // not when SaveAllData writes it, because SaveAllData never touches these root
            // attributes.
            var generateddate = DateTime.Now.ToShortDateString();
            var generatedtime = DateTime.Now.ToShortTimeString();
            // The root gets an empty CRC attribute up front so CreateMatrixCrc can overwrite it in
            // place, and the section children are created once here, which fixes their order in
            // the output regardless of the order in which SaveAllData fills them.
            xdocument = new XDocument(
            new XElement(Settings.Default.Matrix, 
                         new XAttribute("generator",ProgVersion.ProgInformation),
                         new XAttribute("generateddate", generateddate), 
                         new XAttribute("generatedtime", generatedtime), 
                         new XAttribute(Settings.Default.CRC, string.Empty), 
                         new XElement(Settings.Default.Gui),
                         new XElement(Settings.Default.Information), 
                         new XElement(Settings.Default.Causes), 
                         new XElement(Settings.Default.Effects), 
                         new XElement(Settings.Default.Intersections), 
                         new XElement(Settings.Default.IecVariables),
                         new XElement(Settings.Default.Groups), 
                         new XElement(Settings.Default.Configuration),
                         new XElement(Settings.Default.Validation)
            )
            );
        }

        /// <summary>
        /// Must be called before SaveAllData or any public Save method; each call discards any
        /// previously built document.
        /// </summary>
        public void SetTarget(Stream stream)
        {
            currentstream = stream;
            IsInit = true;
            // CreateXDocument checks IsInit, so the flag must be set before this call.
            CreateXDocument();
        }

        /// <summary>
        /// Returns false as soon as one of the guarded Save methods reports failure, leaving the
        /// stream untouched but the in-memory document with its sections cleared and partly
        /// refilled. The five lists must be non-null because their Count is read directly; only
        /// allConfigEntries may be null, in which case Configuration and Validation stay empty.
        /// Exceptions from unguarded steps propagate to the caller.
        /// </summary>
        public bool SaveAllData(ICEInformation ceinfo, List<ICEObject> causes, List<ICEObject> effects, List<IRowIntersection> rowintersecs,
            List<IIecVariable> iecVariables, List<IGroup> groups, IGuiViewOptions guiviewoptions, IAllConfigEntries allConfigEntries)
        {
            //remove all in advance
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration) != null)
            {
                // RemoveAll also drops any attributes on the section. Clearing is needed because
                // every Save method appends, so a second SaveAllData on the same target would
                // otherwise write every entry twice.
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Validation) != null)
            {
                // Validation is cleared on its own because SaveAllConfigEntries writes validation
                // entries into this top-level section, not under Configuration.
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Validation).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.IecVariables) != null)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.IecVariables).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Gui) != null)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Gui).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Information) != null)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Information).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Intersections) != null)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Intersections).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Effects) != null)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Effects).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Causes) != null)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Causes).RemoveAll();
            }
            if (xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Groups) != null)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Groups).RemoveAll();
            }

            //save all
            if (!SaveGuiViewOptions(guiviewoptions))
            {
                return false;
            }
            // SaveGuiViewOptions and SaveCeInformation always return true, so they can stop the
            // save only by throwing, for example when an ICEInformation property is null, which
            // XAttribute rejects.
            if (!SaveCeInformation(ceinfo))
            {
                return false;
            }
            // An empty list skips its Save call, which has the same result as calling it because
            // the loop would add nothing; the section element stays in place, empty.
            if (causes.Count > 0)
            {
                if (!SaveAllCauses(causes))
                {
                    return false;
                }
            }
            if (effects.Count > 0)
            {
                if (!SaveAllEffects(effects))
                {
                    return false;
                }
            }
            if (rowintersecs.Count > 0)
            {
                if (!SaveAllIntersections(rowintersecs))
                {
                    return false;
                }
            }
            if (iecVariables.Count > 0)
            {
                if (!SaveAllIecVariables(iecVariables))
                {
                    return false;
                }
            }
            // Each group stores only IdRef references to causes and effects, not copies of their
            // data.
            if (groups.Count > 0)
            {
                if (!SafeAllGroups(groups))
                {
                    return false;
                }
            }          
            // SaveAllConfigEntries returns true whenever it returns at all, so only an exception
            // from it can stop the save.
            if (allConfigEntries != null)
            {
                if (!SaveAllConfigEntries(allConfigEntries))
                {
                    return false;
                }
            }
            //save it
            currentstream.SetLength(0);
            // The stream was emptied just above so the new XML replaces what it held instead of
            // leaving trailing bytes from a longer earlier save; SetLength needs a stream that
            // supports it. The CRC is stamped only now so that it covers the fully filled
            // sections.
            CreateMatrixCrc();
            // Anything Save writes outside the root element is not covered by the CRC, which was
            // computed from the root element's text alone.
            xdocument.Save(currentstream);
            return true;
        }

        /// <summary>
        /// The stored value is the CRC of the root element's string form taken while its own CRC
        /// attribute is blank, so recomputing it means blanking that attribute first.
        /// </summary>
        private void CreateMatrixCrc()
        {
            try
            {
                // Blanking matters on repeated saves: the root keeps the previous CRC value, and
                // without this step that value would be part of the text being checksummed.
                xdocument.Element(Settings.Default.Matrix).SetAttributeValue(Settings.Default.CRC, string.Empty);
                var crc = IntegrityChecker.GetCrcFromString(xdocument.Element(Settings.Default.Matrix).ToString()).ToString();
                xdocument.Element(Settings.Default.Matrix).SetAttributeValue(Settings.Default.CRC, crc);
            }
            catch (Exception)
            {
                //no crc is also possible
            }
        }

        /// <summary>
        /// Appends one Group element per entry, each holding its own Causes and Effects children
        /// with IdRef-only Cause and Effect elements; these reuse the section element names but sit
        /// inside the group. The foreach loops cast every entry to Group and every reference to
        /// CeObjectRef; a failed cast or a null attribute value is caught and reported as false,
        /// with earlier groups already added.
        /// </summary>
        public bool SafeAllGroups(List<IGroup> groups)
        {
            try
            {
                foreach (Group group in groups)
                {
                    // A fresh Causes container per group; building it first lets it be passed to
                    // the Group constructor together with the attributes.
                    var group_causelist = new XElement(Settings.Default.Causes);
                    foreach (CeObjectRef cec in group.Causelist)
                    {
                        group_causelist.Add(new XElement(Settings.Default.Cause, new XAttribute(Settings.Default.IdRef, cec.IdRef)));
                    }
                    var group_effectlist = new XElement(Settings.Default.Effects);
                    foreach (CeObjectRef cee in group.Effectlist)
                    {
                        group_effectlist.Add(new XElement(Settings.Default.Effect, new XAttribute(Settings.Default.IdRef, cee.IdRef)));
                    }
                    xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Groups).Add(
                        new XElement(Settings.Default.Group,
                        new XAttribute(Settings.Default.Id, group.Id),
                        new XAttribute(Settings.Default.Name, group.Name),
                        new XAttribute(Settings.Default.Description, group.Description),
                        new XAttribute(Settings.Default.Show, group.Show),
                        group_causelist,
                        group_effectlist)
                        );
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Builds Options with a Columns child holding four Show flags and appends it to the Gui
        /// section. There is no exception handling and the result is always true; appending twice
        /// without the clearing in SaveAllData would give two Options elements.
        /// </summary>
        public bool SaveGuiViewOptions(IGuiViewOptions gui)
        {
            var options = new XElement(Settings.Default.Options);
            var coloptions = new XElement(Settings.Default.Columns);
            var xEffectPid = new XElement(Settings.Default.EffectPid, new XAttribute(Settings.Default.Show, gui.ShowEffectPid));
            var xEffectDescriptionr = new XElement(Settings.Default.EffectDescription, new XAttribute(Settings.Default.Show, gui.ShowEffectDescription));
            var xCausePid = new XElement(Settings.Default.CausePid, new XAttribute(Settings.Default.Show, gui.ShowCausePid));
            var xCauseDescription = new XElement(Settings.Default.CauseDescription, new XAttribute(Settings.Default.Show, gui.ShowCauseDescription));
            coloptions.Add(xEffectPid);
            coloptions.Add(xEffectDescriptionr);
            coloptions.Add(xCausePid);
            coloptions.Add(xCauseDescription);
            options.Add(coloptions);

            xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Gui).Add(
                options
                );
            return true;
        }

        /// <summary>
        /// Appends one Header element to Information with every ICEInformation property as an
        /// attribute. A null property throws ArgumentNullException, which nothing here catches, so
        /// it leaves SaveAllData too. This header CRC is the value carried by ceinfo and is
        /// separate from the root CRC computed by CreateMatrixCrc.
        /// </summary>
        public bool SaveCeInformation(ICEInformation ceinfo)
        {
            xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Information).Add(
                new XElement(Settings.Default.Header,
                new XAttribute(Settings.Default.CRC,ceinfo.CRC),
                new XAttribute(Settings.Default.ProjectId, ceinfo.ProjectId),
                new XAttribute(Settings.Default.ProjectName, ceinfo.ProjectName),
                new XAttribute(Settings.Default.Version, ceinfo.ProjectVersion),
                new XAttribute(Settings.Default.PrepName, ceinfo.PreparedName),
                new XAttribute(Settings.Default.PrepDate, ceinfo.PreparedDate),
                new XAttribute(Settings.Default.CheckName, ceinfo.CheckedName),
                new XAttribute(Settings.Default.CheckDate, ceinfo.CheckedDate),
                new XAttribute(Settings.Default.IsChanged, ceinfo.IsChanged),
                new XAttribute(Settings.Default.IsVerified, ceinfo.IsVerified))
                );
            return true;           
        }

        /// <summary>
        /// Each Cause becomes a Cause element carrying its own attributes plus a Varlist child with
        /// one Variable element per entry of its Varlist. Entries are cast to Cause and Variable;
        /// any exception, including a null value reaching XAttribute, returns false, and causes
        /// appended before the failure remain in the section.
        /// </summary>
        public bool SaveAllCauses(List<ICEObject> causes)
        {
            try
            {
                foreach (Cause cause in causes)
                {
                    var xcauseVars = new XElement(Settings.Default.Varlist);
                    // This variable attribute set matches the one in SaveAllEffects, so cause and
                    // effect variables share one layout; keeping both in step keeps that true.
                    foreach (Variable var in cause.Varlist)
                    {
                        xcauseVars.Add(new XElement(Settings.Default.Variable,
                            new XAttribute(Settings.Default.Enabled, var.Enabled),
                            new XAttribute(Settings.Default.Id, var.Id),
                            new XAttribute(Settings.Default.Name, var.VariableName),
                            new XAttribute(Settings.Default.MappingId, var.MappingId),
                            new XAttribute(Settings.Default.PId, var.PID),
                            new XAttribute(Settings.Default.Type, var.VarType),
                            new XAttribute(Settings.Default.ActCondition, var.ActCondition),
                            new XAttribute(Settings.Default.Limit, var.Limit),
                            new XAttribute(Settings.Default.Hysterese, var.Hysterese),
                            new XAttribute(Settings.Default.Datatype, var.Datatype),
                            new XAttribute(Settings.Default.Value, var.VarValue),
                            new XAttribute(Settings.Default.Forced, var.Forced),
                            new XAttribute(Settings.Default.Bypassed, var.Bypassed)
                            ));
                    }
                    xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Causes).Add(
                                new XElement(Settings.Default.Cause,
                                new XAttribute(Settings.Default.CRC, cause.CRC),
                                new XAttribute(Settings.Default.Id, cause.Id),
                                new XAttribute(Settings.Default.Vieworder, cause.Vieworder),
                                new XAttribute(Settings.Default.CauseName, cause.Name),
                                new XAttribute(Settings.Default.Description, cause.Description),
                                new XAttribute(Settings.Default.Function, cause.Function),
                                new XAttribute(Settings.Default.Timing, cause.Timing),
                                new XAttribute(Settings.Default.TimeFunction, cause.TimeFunction),
                                new XAttribute(Settings.Default.SynchroFunctionTime, cause.SynchroFunctionTime),
                                new XAttribute(Settings.Default.SynchroTimeFunctionTime, cause.SynchroTimeFunctionTime),
                                new XAttribute(Settings.Default.IsChanged, cause.IsChanged),
                                new XAttribute(Settings.Default.IsVerified,cause.IsVerified),
                                xcauseVars));
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Follows the same pattern as SaveAllCauses; the effect element carries XooM in place of
        /// Function and the two synchronisation times, and its name goes under the EffectName
        /// setting instead of CauseName.
        /// </summary>
        public bool SaveAllEffects(List<ICEObject> effects)
        {
            try
            {
                foreach (Effect effect in effects)
                {
                    var xeffectVars = new XElement(Settings.Default.Varlist);
                    foreach (Variable var in effect.Varlist)
                    {
                        xeffectVars.Add(new XElement(Settings.Default.Variable,
                            new XAttribute(Settings.Default.Enabled, var.Enabled),
                            new XAttribute(Settings.Default.Id, var.Id),
                            new XAttribute(Settings.Default.Name, var.VariableName),
                            new XAttribute(Settings.Default.MappingId, var.MappingId),
                            new XAttribute(Settings.Default.PId, var.PID),
                            new XAttribute(Settings.Default.Type, var.VarType),
                            new XAttribute(Settings.Default.ActCondition, var.ActCondition),
                            new XAttribute(Settings.Default.Limit, var.Limit),
                            new XAttribute(Settings.Default.Hysterese, var.Hysterese),
                            new XAttribute(Settings.Default.Datatype, var.Datatype),
                            new XAttribute(Settings.Default.Value, var.VarValue),
                            new XAttribute(Settings.Default.Forced, var.Forced),
                            new XAttribute(Settings.Default.Bypassed, var.Bypassed)
                            ));
                    }                    
                    xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Effects).Add(
                                new XElement(Settings.Default.Effect,
                                new XAttribute(Settings.Default.CRC, effect.CRC),
                                new XAttribute(Settings.Default.Id, effect.Id),
                                new XAttribute(Settings.Default.Vieworder, effect.Vieworder),
                                new XAttribute(Settings.Default.EffectName, effect.Name),
                                new XAttribute(Settings.Default.Description, effect.Description),
                                new XAttribute(Settings.Default.Timing, effect.Timing),
                                new XAttribute(Settings.Default.TimeFunction, effect.TimeFunction),
                                new XAttribute(Settings.Default.XooM, effect.XooM),
                                new XAttribute(Settings.Default.IsChanged, effect.IsChanged),
                                new XAttribute(Settings.Default.IsVerified, effect.IsVerified),
                                xeffectVars));
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one Intersection element per row, identified by cause id and name, with a nested
        /// IsList element for every entry of CurrentIntersectionList. Each nested entry carries its
        /// own effect and cause ids and names alongside the value, description and flags.
        /// </summary>
        public bool SaveAllIntersections(List<IRowIntersection> rowintersecs)
        {
            try
            {
                //save al intersections
                foreach (RowIntersection rowintersec in rowintersecs)
                {
                    // The section element is fetched for each row but is the same element every
                    // time; the row element is built completely, children included, before it is
                    // attached.
                    XElement xIntersections = xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Intersections);
                    var current = new XElement(Settings.Default.Intersection,
                        new XAttribute(Settings.Default.CRC, rowintersec.CRC),
                        new XAttribute(Settings.Default.Id, rowintersec.Id),
                        new XAttribute(Settings.Default.IdCause, rowintersec.IdCause),
                        new XAttribute(Settings.Default.CauseNameRef, rowintersec.CauseNameRef),
                        new XAttribute(Settings.Default.Vieworder, rowintersec.Vieworder));

                    // Entries are added in list order, so the stored order follows
                    // CurrentIntersectionList, while ViewOrder is kept as a separate attribute.
                    for (int i = 0; i < rowintersec.CurrentIntersectionList.Count; i++)
                    {
                        current.Add(new XElement(Settings.Default.IsList,
                            new XAttribute(Settings.Default.CRC, rowintersec.CurrentIntersectionList[i].CRC),
                               new XAttribute(Settings.Default.Id, rowintersec.CurrentIntersectionList[i].Id),
                               new XAttribute(Settings.Default.IdEffect, rowintersec.CurrentIntersectionList[i].IdEffect),
                               new XAttribute(Settings.Default.EffectNameRef, rowintersec.CurrentIntersectionList[i].EffectNameRef),
                               new XAttribute(Settings.Default.IdCause, rowintersec.CurrentIntersectionList[i].IdCause),
                               new XAttribute(Settings.Default.CauseNameRef, rowintersec.CurrentIntersectionList[i].CauseNameRef),
                               new XAttribute(Settings.Default.Value, rowintersec.CurrentIntersectionList[i].IntersectionValue),
                               new XAttribute(Settings.Default.Description, rowintersec.CurrentIntersectionList[i].Description),
                               new XAttribute(Settings.Default.Vieworder, rowintersec.CurrentIntersectionList[i].ViewOrder),
                               new XAttribute(Settings.Default.IsChanged, rowintersec.CurrentIntersectionList[i].IsChanged),
                               new XAttribute(Settings.Default.IsVerified, rowintersec.CurrentIntersectionList[i].IsVerified)
                            ));
                    }
                    xIntersections.Add(current);
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Private, unlike the other Save methods, so within this class only SaveAllData calls it.
        /// Each variable becomes an IecVariable element with one Ref child per RefList entry
        /// recording source type, name and id and the CeObjectId; failures return false as in the
        /// other list writers.
        /// </summary>
        private bool SaveAllIecVariables(List<IIecVariable> iecVariables)
        {
            try
            {
                foreach (IecVariable var in iecVariables)
                {
                    XElement xiecVariables = xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.IecVariables);
                    var current = new XElement(Settings.Default.IecVariable,
                        new XAttribute(Settings.Default.Id, var.Id),
                        new XAttribute(Settings.Default.CecName, var.CecName),
                        new XAttribute(Settings.Default.IecName, var.IecName),
                        new XAttribute(Settings.Default.Datatype, var.DataType),
                        new XAttribute(Settings.Default.IsBoolean, var.IsBooleanDataType),
                        new XAttribute(Settings.Default.Scope, var.Scope),
                        new XAttribute(Settings.Default.Description, var.Description),
                        new XAttribute(Settings.Default.FetchIecName, var.FetchIecName),
                        new XAttribute(Settings.Default.OpcPathName, var.OpcPathName),
                        new XAttribute(Settings.Default.PId, var.PId),
                        new XAttribute(Settings.Default.CRC, var.CRC),
                        new XAttribute(Settings.Default.IsConflict, var.IsConflict),
                        new XAttribute(Settings.Default.IsChanged, var.IsChanged),
                        new XAttribute(Settings.Default.IsVerified, var.IsVerified),
                        new XAttribute(Settings.Default.IsCeObject, var.IsCeObject)
                    );

                    for (int i = 0; i < var.RefList.Count; i++)
                    {
                        current.Add(new XElement(Settings.Default.Ref,
                            new XAttribute(Settings.Default.RefId, var.RefList[i].RefId),
                               new XAttribute(Settings.Default.SourceType, var.RefList[i].SourceType),
                               new XAttribute(Settings.Default.SourceName, var.RefList[i].SourceName),
                               new XAttribute(Settings.Default.SourceId, var.RefList[i].SourceId),
                               new XAttribute(Settings.Default.CeObjectId, var.RefList[i].CeObjectId)
                            ));
                    }
                    xiecVariables.Add(current);
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the seven configuration containers and then fills them. Unlike the list writers
        /// it has no try/catch, so a failed cast or a null value throws out through SaveAllData.
        /// </summary>
        private bool SaveAllConfigEntries(IAllConfigEntries allConfigEntries)
        {
            xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Add(
                new XElement(Settings.Default.Datatypes),
                new XElement(Settings.Default.ActivationConditionLists),
                new XElement(Settings.Default.Scopelist),
                new XElement(Settings.Default.FunctionLists),
                new XElement(Settings.Default.TimeFunctionsLists),
                new XElement(Settings.Default.IntersectionValues),
                new XElement(Settings.Default.StaticConstants)
                );

            // The null checks below exist because XAttribute throws on a null value. The empty
            // strings are written back into the entry objects themselves, so callers see them
            // changed after saving; IsBooleanDataType and CRC are written as they are.
            foreach (ConfigEntryDataType confType in allConfigEntries.ConfigDataTypes)
            {
                //check nulls - change nulls to string.empty
                if (confType.DatatypeValue == null) 
                {
                    confType.DatatypeValue = String.Empty;
                }
                if (confType.Group == null)
                {
                    confType.Group = String.Empty;
                }
                if (confType.Id == null)
                {
                    confType.Id = String.Empty;
                }

                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.Datatypes).Add(
                    new XElement(Settings.Default.Datatype, 
                    new XAttribute(Settings.Default.Id, confType.Id), 
                    new XAttribute(Settings.Default.Value, confType.DatatypeValue), 
                    new XAttribute(Settings.Default.IsBoolean, confType.IsBooleanDataType), 
                    new XAttribute(Settings.Default.Group, confType.Group), 
                    new XAttribute(Settings.Default.CRC, confType.CRC)
                )
                );
            }

            // Same null replacement for activation conditions, which also carry a short form
            // written to the Short attribute.
            foreach (ConfigEntryActCond confActCond in allConfigEntries.ConfigActConds)
            {
                if (confActCond.ActCondValue == null)
                {
                    confActCond.ActCondValue = String.Empty;
                }
                if (confActCond.ShortValue == null)
                {
                    confActCond.ShortValue = String.Empty;
                }
                if (confActCond.Group == null)
                {
                    confActCond.Group = String.Empty;
                }
                if (confActCond.Id == null)
                {
                    confActCond.Id = String.Empty;
                }
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.ActivationConditionLists).Add(
                    new XElement(Settings.Default.ActCondition, 
                    new XAttribute(Settings.Default.Id, confActCond.Id), 
                    new XAttribute(Settings.Default.Group, confActCond.Group), 
                    new XAttribute(Settings.Default.Value, confActCond.ActCondValue), 
                    new XAttribute(Settings.Default.Short, confActCond.ShortValue), 
                    new XAttribute(Settings.Default.CRC, confActCond.CRC)
                )
                );
            }

            // Scopes get only Id and value replaced; IsInternal and CRC are written as they are.
            foreach (ConfigEntryScope confScope in allConfigEntries.ConfigScopes)
            {
                if (confScope.ScopeValue == null)
                {
                    confScope.ScopeValue = String.Empty;
                }
                if (confScope.Id == null)
                {
                    confScope.Id = String.Empty;
                }
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.Scopelist).Add(
                    new XElement(Settings.Default.Scope, 
                    new XAttribute(Settings.Default.Id, confScope.Id), 
                    new XAttribute(Settings.Default.Value, confScope.ScopeValue), 
                    new XAttribute(Settings.Default.IsInternal, confScope.IsInternal), 
                    new XAttribute(Settings.Default.CRC, confScope.CRC)
                )
                );
            }

            // Functions and, below, time functions share one layout of id, value, IsSynchronize
            // flag and CRC, each list in its own container.
            foreach (ConfigEntryFunction confFunction in allConfigEntries.ConfigFunctions)
            {
                if (confFunction.FunctionValue == null)
                {
                    confFunction.FunctionValue = String.Empty;
                }
                if (confFunction.Id == null)
                {
                    confFunction.Id = String.Empty;
                }
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.FunctionLists).Add(
                    new XElement(Settings.Default.Function, 
                    new XAttribute(Settings.Default.Id, confFunction.Id), 
                    new XAttribute(Settings.Default.Value, confFunction.FunctionValue), 
                    new XAttribute(Settings.Default.IsSynchronize, confFunction.IsSynchronize), 
                    new XAttribute(Settings.Default.CRC, confFunction.CRC)
                )
                );
            }

            foreach (ConfigEntryTimeFunction confTimeFunction in allConfigEntries.ConfigTimeFunctions)
            {
                if (confTimeFunction.TimeFunctionValue == null)
                {
                    confTimeFunction.TimeFunctionValue = String.Empty;
                }
                if (confTimeFunction.Id == null)
                {
                    confTimeFunction.Id = String.Empty;
                }
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.TimeFunctionsLists).Add(
                    new XElement(Settings.Default.TimeFunction, 
                    new XAttribute(Settings.Default.Id, confTimeFunction.Id), 
                    new XAttribute(Settings.Default.Value, confTimeFunction.TimeFunctionValue), 
                    new XAttribute(Settings.Default.IsSynchronize, confTimeFunction.IsSynchronize), 
                    new XAttribute(Settings.Default.CRC, confTimeFunction.CRC)
                )
                );
            }

            // Intersection values are written as IsEntry elements; Description is also defaulted
            // to empty here, which the other configuration lists do not have.
            foreach (ConfigEntryIntersectionValue confIsecValues in allConfigEntries.ConfigIntersectionValues)
            {
                if (confIsecValues.IntersectionValue == null)
                {
                    confIsecValues.IntersectionValue = string.Empty;
                }
                if (confIsecValues.Id == null)
                {
                    confIsecValues.Id = string.Empty;
                }
                if (confIsecValues.Description == null)
                {
                    confIsecValues.Description = string.Empty;
                }
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.IntersectionValues).Add(
                    new XElement(Settings.Default.IsEntry, 
                    new XAttribute(Settings.Default.Id, confIsecValues.Id), 
                    new XAttribute(Settings.Default.Value, confIsecValues.IntersectionValue), 
                    new XAttribute(Settings.Default.Description, confIsecValues.Description), 
                    new XAttribute(Settings.Default.IsSetting, confIsecValues.IsSetting), 
                    new XAttribute(Settings.Default.CRC, confIsecValues.CRC)
                )
                );
            }


            // Three fixed children, Forced, Bypassed and Null, each pairing an id with a string
            // from ConfigStaticConstants; these values are not replaced when null.
            xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.StaticConstants).Add(
                    new XElement(Settings.Default.Forced,
                    new XAttribute(Settings.Default.Id, allConfigEntries.ConfigStaticConstants.CeForcedId),
                    new XAttribute(Settings.Default.Value, allConfigEntries.ConfigStaticConstants.CeForcedString)));
            xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.StaticConstants).Add(
                    new XElement(Settings.Default.Bypassed,
                    new XAttribute(Settings.Default.Id, allConfigEntries.ConfigStaticConstants.CeBypassedId),
                    new XAttribute(Settings.Default.Value, allConfigEntries.ConfigStaticConstants.CeBypassedString)));
            xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.StaticConstants).Add(
                    new XElement(Settings.Default.Null,
                    new XAttribute(Settings.Default.Id, allConfigEntries.ConfigStaticConstants.CeNULLId),
                    new XAttribute(Settings.Default.Value, allConfigEntries.ConfigStaticConstants.CeNULLString)));
            // The static constants CRC is put on the StaticConstants element itself, not on a
            // child. Adding it succeeds because the container was created fresh above; a second
            // attribute of the same name would throw.
            xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Configuration).Element(Settings.Default.StaticConstants).Add(
                    new XAttribute(Settings.Default.CRC, allConfigEntries.ConfigStaticConstants.CRC));



            // Validation entries go to the top-level Validation section rather than under
            // Configuration, which is why SaveAllData clears that section separately. Their
            // properties are not defaulted, so each must be non-null.
            foreach (ValidationEntry valEntry in allConfigEntries.ValidationEntries)
            {
                xdocument.Element(Settings.Default.Matrix).Element(Settings.Default.Validation).Add(
                    new XElement(Settings.Default.ValEntry, 
                    new XAttribute(Settings.Default.Id, valEntry.ValidationId), 
                    new XAttribute(Settings.Default.TargetId, valEntry.TargetId), 
                    new XAttribute(Settings.Default.CanEmpty, valEntry.CanEmpty), 
                    new XAttribute(Settings.Default.Regex, valEntry.RegularExpression), 
                    new XAttribute(Settings.Default.MessageId, valEntry.MessageRefId), 
                    new XAttribute(Settings.Default.Description, valEntry.Description), 
                    new XAttribute(Settings.Default.CRC, valEntry.CRC)
                )
                );
            }
            // Reaching here means every configuration and validation entry was added; there is no
            // false path.
            return true;
        }
    }
}
