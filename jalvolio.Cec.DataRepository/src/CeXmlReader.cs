/*
 * Parses an XML document whose root element holds cause, effect, intersection, variable, group,
 * configuration and validation sections, and maps each section to data-model objects. A caller
 * passes a stream to SetSource, which stores it, marks the reader initialized and parses it into
 * the shared xdocument field. Before the document is accepted, the CRC attribute on the root is
 * compared with a CRC computed over the rest of the root element. Every Get method then walks that
 * same xdocument from the root, reads attributes whose names come from the application settings,
 * and builds objects through LINQ to XML projections. SetSource must therefore succeed before any
 * getter is called. GetAllConfigEntries catches failures and returns null, while the other getters
 * let them surface as exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using jalvolio.Cec.CeContracts;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.Helper;

namespace jalvolio.Cec.DataRepository
{
    /// <summary>
    /// ICeReader implementation backed by one XDocument. The instance holds a single loaded
    /// document at a time, and every getter reads from it. Each getter builds new objects on every
    /// call, so changes a caller makes to returned objects never flow back into the XML held here.
    /// </summary>
    public class CeXmlReader : ICeReader
    {
        //------------------------------------------------------------------------------------------
        #region members

        private XDocument xdocument = null;

        /// <summary>
        /// Set to true by SetSource before parsing starts. Nothing shown resets it to false, so it
        /// stays true even when loading later throws.
        /// </summary>
        private Boolean isInit = false;

		/// <summary>
		/// Stream handed in by SetSource and consumed by LoadXDocument. It is read from its current
		/// position, so the caller must position it at the start of the XML.
		/// </summary>
		private Stream currentstream;

        #endregion members
        //------------------------------------------------------------------------------------------

        //------------------------------------------------------------------------------------------
        #region public IDataReader member

        public Boolean IsInit { get { return isInit; } private set { isInit = value; } }

        #endregion public IDataReader member
        //------------------------------------------------------------------------------------------

        //------------------------------------------------------------------------------------------
        #region private methods

        private void LoadXDocument() 
        {
            // Guard for direct calls. Through SetSource both conditions are already satisfied
            // unless the caller passed a null stream, which is rejected here with a plain
            // Exception before any parsing.
            if (currentstream == null || !IsInit) 
            {
                // The message text is all a caller gets to tell this case apart, because the
                // exception type is the general System.Exception.
                throw new System.Exception("Reader must be initialized ...");
            }
            
            // Declared outside the try so that the XmlReader created inside it stays usable for
            // XDocument.Load and for closing afterwards.
            XmlReader reader = null;

            // try to open XmlTextReader .....
            try 
            {
                // With XmlResolver set to null, references to external resources such as DTDs are
                // not fetched while parsing. Only the reader's construction is inside the try.
                // Parse errors from XDocument.Load on the next step are not caught here and reach
                // the caller of SetSource as XmlException.
                reader = new XmlTextReader(currentstream) { XmlResolver = null };
            }
            catch (Exception) 
            {
                // leave the document Null if the reader could not be created
                return;
            }

            // .... and try to load this document with xmltextreader
            xdocument = XDocument.Load(reader);

            // The CRC check runs against the freshly loaded tree. A false result covers both a
            // mismatching checksum and any failure while reading it, such as a missing root
            // element or a missing CRC attribute. In either case the document stays in xdocument,
            // but SetSource ends with the exception below.
            if (CheckMatrixCrc() == false) 
            {
                // Raised instead of returning false so that SetSource callers cannot overlook a
                // document whose checksum does not match its content.
                throw new WrongCrcException("Invalid CRC in XML Document", "XmlDocument");
            }

            // .... otherwise close stream
            reader.Close();
        }


        /// <summary>
        /// Verifies the document's self-checksum. It reads the CRC attribute of the root element,
        /// blanks that attribute, serializes the whole root element to a string and hashes it with
        /// IntegrityChecker.GetCrcFromString. The stored and computed strings are compared with
        /// ordinal, case-sensitive equality. Blanking first is required because the stored value
        /// cannot have been part of the text it was computed from. The attribute is left empty
        /// afterwards, so the in-memory document no longer carries the root CRC once loading has
        /// finished.
        /// </summary>
        private Boolean CheckMatrixCrc() 
        {
            // Any exception in the check, for example a NullReferenceException from a missing root
            // element or missing attribute, is turned into a false result by the catch below.
            try 
            {
                // XDocument.Element only looks at the document's top-level element, so the root
                // itself must carry the configured Matrix name. Using .Value rather than a string
                // cast makes a missing CRC attribute throw instead of yielding null.
                String matrixXmlCrcString = xdocument.Element(Properties.Settings.Default.Matrix)
                                                     .Attribute(Properties.Settings.Default.CRC).Value;

                // set matrix CRC string to nothing to create crc from the rest of the document
                xdocument.Element(Properties.Settings.Default.Matrix)
                         .SetAttributeValue(Properties.Settings.Default.CRC, String.Empty);

                // only to convert xml document into a string for crc check, this!!!, string will not be used
                String x = xdocument.Element(Properties.Settings.Default.Matrix).ToString();

                // calculate the crc for the rest of the document
                String xmlCalculatedCrcString = IntegrityChecker.GetCrcFromString(xdocument
                                                                                    .Element(Properties.Settings.Default.Matrix)
                                                                                    .ToString());

                // compare calculated crc with value from xml crc
                if (matrixXmlCrcString.Equals(xmlCalculatedCrcString)) 
                {
                    // Returned only when the stored and recomputed checksum strings match exactly,
                    // character for character.
                    return true;
                }
                
                // A checksum that differs in any character, including letter case, is treated as a
                // mismatch.
                return false;
            }
            catch (Exception) 
            {
                // Failures are reported the same way as a mismatch, so LoadXDocument raises
                // WrongCrcException for both.
                return false;
            }
        }

        #endregion private methods
        //------------------------------------------------------------------------------------------

        //------------------------------------------------------------------------------------------
        #region public methods

        public void SetSource(Stream stream) 
        {
            // The order of these three steps matters: LoadXDocument refuses to run unless the
            // stream is stored and IsInit is true. Calling SetSource again replaces the stream and
            // reparses, so all later getters read the new document.
            currentstream = stream;
            // Set before loading so the guard in LoadXDocument passes. It remains true even if
            // loading then throws.
            IsInit = true;
            // Exceptions from parsing, the null-stream guard or the CRC check propagate from here
            // to the caller. After any of them, the getters must not be relied on.
            LoadXDocument();
        }

        /// <summary>
        /// Reads the column visibility flags from Matrix/Gui/Options/Columns. Single() requires
        /// exactly one Columns element and throws when there are none or several. Each flag comes
        /// from the Show attribute of a named child element. A missing child element raises
        /// NullReferenceException, and a missing Show attribute raises ArgumentNullException
        /// through the Boolean cast.
        /// </summary>
        public IGuiViewOptions GetGuiViewOptions() 
        {
            // The Boolean casts accept XML boolean text, so "true", "false", "1" and "0" are valid
            // Show values, and any other text throws FormatException.
            return xdocument.Element(Properties.Settings.Default.Matrix)
                            .Element(Properties.Settings.Default.Gui)
                            .Element(Properties.Settings.Default.Options).Elements(Properties.Settings.Default.Columns)
                            .Select(infoElement => new GuiViewOptions() 
                            { 
                                ShowEffectPid = (Boolean)infoElement.Element(Properties.Settings.Default.EffectPid).Attribute(Properties.Settings.Default.Show),
                                ShowEffectDescription = (Boolean)infoElement.Element(Properties.Settings.Default.EffectDescription).Attribute(Properties.Settings.Default.Show),
                                ShowCausePid = (Boolean)infoElement.Element(Properties.Settings.Default.CausePid).Attribute(Properties.Settings.Default.Show),
                                ShowCauseDescription = (Boolean)infoElement.Element(Properties.Settings.Default.CauseDescription).Attribute(Properties.Settings.Default.Show)
                            }).Single();
        }
        
        /// <summary>
        /// Builds the single header record from Matrix/Information/Header. The constructor
        /// arguments are passed in a fixed order: CRC, project id, project name, version, preparer
        /// name and date, checker name and date, then the two flags. A reordering here would
        /// silently swap values, because most of them are strings.
        /// </summary>
        public ICEInformation GetCeInformation() 
        {
            // The string casts turn a missing attribute into null, so absent text fields arrive as
            // null in CEInformation. The IsChanged and IsVerified Boolean casts throw when their
            // attribute is missing. Single() throws unless exactly one Header element exists.
            return xdocument.Element(Properties.Settings.Default.Matrix)
                            .Element(Properties.Settings.Default.Information).Elements(Properties.Settings.Default.Header)
                            .Select(infoElement => new CEInformation((String)infoElement.Attribute(Properties.Settings.Default.CRC),
                                                                     (String)infoElement.Attribute(Properties.Settings.Default.ProjectId),
                                                                     (String)infoElement.Attribute(Properties.Settings.Default.ProjectName),
                                                                     (String)infoElement.Attribute(Properties.Settings.Default.Version),
                                                                     (String)infoElement.Attribute(Properties.Settings.Default.PrepName),
                                                                     (String)infoElement.Attribute(Properties.Settings.Default.PrepDate),
                                                                     (String)infoElement.Attribute(Properties.Settings.Default.CheckName),
                                                                     (String)infoElement.Attribute(Properties.Settings.Default.CheckDate),
                                                                     (Boolean)infoElement.Attribute(Properties.Settings.Default.IsChanged),
                                                                     (Boolean)infoElement.Attribute(Properties.Settings.Default.IsVerified))).Single();
        }

        /// <summary>
        /// Returns every Cause under Matrix/Causes, each with its variables, sorted ascending by
        /// Vieworder. For example, causes stored with Vieworder 3, 1 and 2 come back in the order
        /// 1, 2, 3. OrderBy is stable, so causes with equal Vieworder keep their document order.
        /// The sort runs on the concrete Cause objects before they are upcast to ICEObject.
        /// </summary>
        public List<ICEObject> GetAllCauses() 
        {
            // Variables are collected from every Varlist child of a cause and flattened into one
            // list in document order. A cause without a Varlist gets an empty list. A missing or
            // non-numeric Vieworder attribute makes the Int32 cast throw, and a missing Causes
            // section causes a NullReferenceException. Neither is caught here.
            return xdocument.Element(Properties.Settings.Default.Matrix)
                            .Element(Properties.Settings.Default.Causes)
                            .Elements(Properties.Settings.Default.Cause)
                            .Select(causeElem => new Cause((String)causeElem.Attribute(Properties.Settings.Default.CRC),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.Id),
                                                           (Int32)causeElem.Attribute(Properties.Settings.Default.Vieworder),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.CauseName),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.Description),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.Function),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.Timing),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.TimeFunction),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.SynchroFunctionTime),
                                                           (String)causeElem.Attribute(Properties.Settings.Default.SynchroTimeFunctionTime),
                                                           (Boolean)causeElem.Attribute(Properties.Settings.Default.IsChanged),
                                                           (Boolean)causeElem.Attribute(Properties.Settings.Default.IsVerified),
                                                           causeElem.Elements(Properties.Settings.Default.Varlist)
                                                           .Elements(Properties.Settings.Default.Variable)
                                                           .Select(varElem => (IVariable)new Variable((Boolean)varElem.Attribute(Properties.Settings.Default.Enabled),
                                                           (String)varElem.Attribute(Properties.Settings.Default.Id),
                                                           (String)varElem.Attribute(Properties.Settings.Default.Name),
                                                           (String)varElem.Attribute(Properties.Settings.Default.MappingId),
                                                           (String)varElem.Attribute(Properties.Settings.Default.PId),
                                                           (String)varElem.Attribute(Properties.Settings.Default.Type),
                                                           (String)varElem.Attribute(Properties.Settings.Default.ActCondition),
                                                           (String)varElem.Attribute(Properties.Settings.Default.Limit),
                                                           (String)varElem.Attribute(Properties.Settings.Default.Hysterese),
                                                           (String)varElem.Attribute(Properties.Settings.Default.Datatype),
                                                           (String)varElem.Attribute(Properties.Settings.Default.Value),
                                                           (Boolean)varElem.Attribute(Properties.Settings.Default.Forced),
                                                           (Boolean)varElem.Attribute(Properties.Settings.Default.Bypassed)))
                                                           .ToList())).OrderBy(cause => cause.Vieworder).ToList<ICEObject>();

        }

        /// <summary>
        /// Builds effects the same way as GetAllCauses, so the variable list is built and the
        /// result sorted ascending by Vieworder in the same manner. Effects carry an XooM value and
        /// no function or synchro fields, which is why the Effect constructor takes fewer strings
        /// than Cause.
        /// </summary>
        public List<ICEObject> GetAllEffects() 
        {

            // The Variable projection is the same as the one for causes, argument for argument. A
            // change to the Variable constructor must be applied in both places. Missing Forced,
            // Bypassed or Enabled attributes make the Boolean casts throw.
            return xdocument.Element(Properties.Settings.Default.Matrix)
                            .Element(Properties.Settings.Default.Effects)
                            .Elements(Properties.Settings.Default.Effect)
                            .Select(effectElem => new Effect((String)effectElem.Attribute(Properties.Settings.Default.CRC),
                                                             (String)effectElem.Attribute(Properties.Settings.Default.Id),
                                                             (Int32)effectElem.Attribute(Properties.Settings.Default.Vieworder),
                                                             (String)effectElem.Attribute(Properties.Settings.Default.EffectName),
                                                             (String)effectElem.Attribute(Properties.Settings.Default.Description),
                                                             (String)effectElem.Attribute(Properties.Settings.Default.Timing),
                                                             (String)effectElem.Attribute(Properties.Settings.Default.TimeFunction),
                                                             (String)effectElem.Attribute(Properties.Settings.Default.XooM),
                                                             (Boolean)effectElem.Attribute(Properties.Settings.Default.IsChanged),
                                                             (Boolean)effectElem.Attribute(Properties.Settings.Default.IsVerified),
                                                             effectElem.Elements(Properties.Settings.Default.Varlist)
                                                             .Elements(Properties.Settings.Default.Variable)
                                                             .Select(varElem => (IVariable)new Variable((Boolean)varElem.Attribute(Properties.Settings.Default.Enabled),
                                                             (String)varElem.Attribute(Properties.Settings.Default.Id),
                                                             (String)varElem.Attribute(Properties.Settings.Default.Name),
                                                             (String)varElem.Attribute(Properties.Settings.Default.MappingId),
                                                             (String)varElem.Attribute(Properties.Settings.Default.PId),
                                                             (String)varElem.Attribute(Properties.Settings.Default.Type),
                                                             (String)varElem.Attribute(Properties.Settings.Default.ActCondition),
                                                             (String)varElem.Attribute(Properties.Settings.Default.Limit),
                                                             (String)varElem.Attribute(Properties.Settings.Default.Hysterese),
                                                             (String)varElem.Attribute(Properties.Settings.Default.Datatype),
                                                             (String)varElem.Attribute(Properties.Settings.Default.Value),
                                                             (Boolean)varElem.Attribute(Properties.Settings.Default.Forced),
                                                             (Boolean)varElem.Attribute(Properties.Settings.Default.Bypassed)))
                                                             .ToList())).OrderBy(effect => effect.Vieworder).ToList<ICEObject>();
        }

        /// <summary>
        /// Returns the intersection rows from Matrix/Intersections, sorted by row Vieworder, and
        /// each row's single intersections sorted by their own ViewOrder. For example, rows stored
        /// with Vieworder 2 and 0 come back as 0, 2. Within a row, entries stored with ViewOrder 5,
        /// 1 and 3 end up as 1, 3, 5.
        /// </summary>
        public List<IRowIntersection> GetAllIntersections() 
        {
            // The query is deferred: nothing is parsed into objects until it is enumerated. Each
            // IsList child element of an Intersection becomes one SingleIntersection, which
            // carries both the cause and effect references.
            IEnumerable<IRowIntersection> tmpSortedIntersections = xdocument.Element(Properties.Settings.Default.Matrix)
                                                                       .Element(Properties.Settings.Default.Intersections)
                                                                       .Elements(Properties.Settings.Default.Intersection)
                                                                       .Select(isElem => new RowIntersection((String)isElem.Attribute(Properties.Settings.Default.CRC),
                                                                                                             (String)isElem.Attribute(Properties.Settings.Default.Id),
                                                                                                             (String)isElem.Attribute(Properties.Settings.Default.IdCause),
                                                                                                             (String)isElem.Attribute(Properties.Settings.Default.CauseNameRef),
                                                                                                             (Int32)isElem.Attribute(Properties.Settings.Default.Vieworder),
                                                                                                             isElem.Elements(Properties.Settings.Default.IsList)
                                                                                                             .Select(listElem => (ISingleIntersection)new SingleIntersection((String)listElem.Attribute(Properties.Settings.Default.CRC),
                                                                                                                                                                              (String)listElem.Attribute(Properties.Settings.Default.Id),
                                                                                                                                                                              (String)listElem.Attribute(Properties.Settings.Default.IdEffect),
                                                                                                                                                                              (String)listElem.Attribute(Properties.Settings.Default.EffectNameRef),
                                                                                                                                                                              (String)listElem.Attribute(Properties.Settings.Default.IdCause),
                                                                                                                                                                              (String)listElem.Attribute(Properties.Settings.Default.CauseNameRef),
                                                                                                                                                                              (String)listElem.Attribute(Properties.Settings.Default.Value),
                                                                                                                                                                              (String)listElem.Attribute(Properties.Settings.Default.Description),
                                                                                                                                                                              (Int32)listElem.Attribute(Properties.Settings.Default.Vieworder),
                                                                                                                                                                              (Boolean)listElem.Attribute(Properties.Settings.Default.IsChanged),
                                                                                                                                                                              (Boolean)listElem.Attribute(Properties.Settings.Default.IsVerified)))
                                                                                                             .ToList())).OrderBy(myinter => myinter.Vieworder);
            
            // variable for finally sorted intersections table
            List<IRowIntersection> allSortedIntersections = tmpSortedIntersections.ToList();

            // Iterating the materialized list is required. Enumerating tmpSortedIntersections
            // again would build new RowIntersection objects, and the sorted lists assigned in this
            // loop would then be lost. The cast to RowIntersection holds because the query above
            // creates only RowIntersection objects.
            foreach(RowIntersection rowIntersection in allSortedIntersections) 
            {
                // The as-cast to SingleIntersection is needed to reach ViewOrder. Every element
                // was created as a SingleIntersection in the query above.
                IEnumerable<ISingleIntersection> mySortedSingleIntersection = rowIntersection.CurrentIntersectionList
                                                                    .OrderBy(mysingle => (mysingle as SingleIntersection).ViewOrder);

                // The sorted list replaces the row's original list in place, on the same object
                // that is returned.
                rowIntersection.CurrentIntersectionList = mySortedSingleIntersection.ToList();
            }

            // The returned list is already in final order for both levels, so callers need not
            // sort again.
            return allSortedIntersections;
        }

        /// <summary>
        /// Returns every IecVariable under Matrix/IecVariables, together with its Ref child tags,
        /// sorted by Id as strings. Because the comparison is textual, an Id of "V10" sorts before
        /// "V9". The IsBoolean, IsConflict, IsChanged, IsVerified and IsCeObject attributes must be
        /// present, or the Boolean casts throw.
        /// </summary>
        public List<IIecVariable> GetAllIecVariables() 
        {
            // Id values missing from the XML become null. The default string comparer in OrderBy
            // places null before any non-null Id.
            return xdocument.Element(Properties.Settings.Default.Matrix)
                            .Element(Properties.Settings.Default.IecVariables)
                            .Elements(Properties.Settings.Default.IecVariable)
                            .Select(iecVariableElem => new IecVariable()
                            {
                                 Id               = (String)iecVariableElem.Attribute(Properties.Settings.Default.Id),
                                 CecName          = (String)iecVariableElem.Attribute(Properties.Settings.Default.CecName),
                                 IecName          = (String)iecVariableElem.Attribute(Properties.Settings.Default.IecName),
                                 DataType         = (String)iecVariableElem.Attribute(Properties.Settings.Default.Datatype),
                                 IsBooleanDataType = (Boolean)iecVariableElem.Attribute(Properties.Settings.Default.IsBoolean),
                                 FetchIecName     = (String)iecVariableElem.Attribute(Properties.Settings.Default.FetchIecName),
                                 OpcPathName      = (String)iecVariableElem.Attribute(Properties.Settings.Default.OpcPathName),
                                 Scope            = (String)iecVariableElem.Attribute(Properties.Settings.Default.Scope),
                                 Description      = (String)iecVariableElem.Attribute(Properties.Settings.Default.Description),
                                 PId              = (String)iecVariableElem.Attribute(Properties.Settings.Default.PId),
                                 CRC              = (String)iecVariableElem.Attribute(Properties.Settings.Default.CRC),
                                 IsConflict       = (Boolean)iecVariableElem.Attribute(Properties.Settings.Default.IsConflict),
                                 IsChanged        = (Boolean)iecVariableElem.Attribute(Properties.Settings.Default.IsChanged),
                                 IsVerified       = (Boolean)iecVariableElem.Attribute(Properties.Settings.Default.IsVerified),
                                 IsCeObject = (Boolean)iecVariableElem.Attribute(Properties.Settings.Default.IsCeObject),
                                 RefList = iecVariableElem.Elements(Properties.Settings.Default.Ref)
                                           .Select(listElem => (IRefTag)new RefTag() 
                                           {
                                               // Only the reference ids and source fields come from
                                               // the XML. CeObjectName is not read here, so every
                                               // RefTag starts with an empty name.
                                               RefId = (String)listElem.Attribute(Properties.Settings.Default.RefId),
                                               SourceId = (String)listElem.Attribute(Properties.Settings.Default.SourceId),
                                               SourceName = (String)listElem.Attribute(Properties.Settings.Default.SourceName),
                                               SourceType = (String)listElem.Attribute(Properties.Settings.Default.SourceType),
                                               CeObjectId = (String)listElem.Attribute(Properties.Settings.Default.CeObjectId),
                                               CeObjectName = string.Empty
                                           }).ToList()
                            }).OrderBy(iecVariable => iecVariable.Id).ToList<IIecVariable>();

        }

        /// <summary>
        /// Returns the groups under Matrix/Groups in document order, without sorting. Each group's
        /// member causes and effects are kept only as IdRef strings. Resolving those strings to the
        /// actual Cause and Effect objects is left to the caller.
        /// </summary>
        public List<IGroup> GetAllGroups() 
        {

            // The Show attribute is required, because the Boolean cast throws without it. Name,
            // Description and Id become null when they are missing.
            return xdocument.Element(Properties.Settings.Default.Matrix)
                            .Element(Properties.Settings.Default.Groups)
                            .Elements(Properties.Settings.Default.Group)
                            .Select(groupElem => new Group() 
                            { 
                                Id = (String)groupElem.Attribute(Properties.Settings.Default.Id),
                                Name = (String)groupElem.Attribute(Properties.Settings.Default.Name),
                                Description = (String)groupElem.Attribute(Properties.Settings.Default.Description),
                                Show = (Boolean)groupElem.Attribute(Properties.Settings.Default.Show),
                                Causelist = groupElem.Elements(Properties.Settings.Default.Causes).Elements(Properties.Settings.Default.Cause)
                                            .Select(cauElem => (ICeObjectRef) new CeObjectRef()
                                                                                {
                                                                                    // Refs are gathered from every Causes child of the
                                                                                    // group and flattened. A group with no Causes child
                                                                                    // gets an empty list, and a Cause element without
                                                                                    // IdRef yields a ref whose IdRef is null.
                                                                                    IdRef = ((String)cauElem.Attribute(Properties.Settings.Default.IdRef))
                                                                                })
                                            .ToList(),
                                Effectlist = groupElem.Elements(Properties.Settings.Default.Effects).Elements(Properties.Settings.Default.Effect)
                                             .Select(effElem => (ICeObjectRef) new CeObjectRef()
                                                                                {
                                                                                    // Works the same way for effects, with refs
                                                                                    // flattened across every Effects child of the group.
                                                                                    IdRef = ((String)effElem.Attribute(Properties.Settings.Default.IdRef))
                                                                                })
                                             .ToList()
                            }).ToList<IGroup>();

        }

        /// <summary>
        /// Reads every configuration list plus the validation entries and bundles them into one
        /// AllConfigEntries. The result is all or nothing: any missing section or attribute, or any
        /// unparsable value, anywhere in this method makes it return null, even when the earlier
        /// lists were read successfully.
        /// </summary>
        public IAllConfigEntries GetAllConfigEntries() 
        {
            // This try spans every section, so one failure discards everything read up to that
            // point.
            try 
            {
                // --- datatypes -------------------------------------

                List<IConfigEntryDataType> cedt = null;

                // Data types are read from Matrix/Configuration/Datatypes in document order. An
                // absent IsBoolean attribute throws, which leads to the null result.
                cedt = xdocument.Element(Properties.Settings.Default.Matrix)
                                .Element(Properties.Settings.Default.Configuration)
                                .Element(Properties.Settings.Default.Datatypes)
                                .Elements(Properties.Settings.Default.Datatype)
                                .Select(dtElem => (IConfigEntryDataType) new ConfigEntryDataType() 
                                { 
                                    // In the configuration entries, the configured Value attribute
                                    // name maps onto a differently named property in each entry
                                    // type, here DatatypeValue.
                                    Id = ((String)dtElem.Attribute(Properties.Settings.Default.Id)),
                                    DatatypeValue = ((String)dtElem.Attribute(Properties.Settings.Default.Value)),
                                    IsBooleanDataType = (Boolean)dtElem.Attribute(Properties.Settings.Default.IsBoolean),
                                    Group = ((String)dtElem.Attribute(Properties.Settings.Default.Group)),
                                    CRC = ((String)dtElem.Attribute(Properties.Settings.Default.CRC))
                                }).ToList();


                // --- activationconditions --------------------------

                List<IConfigEntryActCond> ceac = null;

                // Activation conditions are read from the ActivationConditionLists section. The
                // element name used for each entry is the same ActCondition setting that the
                // Variable projections use as an attribute name.
                ceac = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.ActivationConditionLists)
                                   .Elements(Properties.Settings.Default.ActCondition)
                                   .Select(acElem => (IConfigEntryActCond)
                                                    new ConfigEntryActCond() 
                                                    { 
                                                        // Every field of an activation condition is a string
                                                        // cast, so no attribute here can trigger the null
                                                        // result. Only a missing section element can.
                                                        Id = (String)acElem.Attribute(Properties.Settings.Default.Id),
                                                        ActCondValue = (String)acElem.Attribute(Properties.Settings.Default.Value),
                                                        ShortValue = (String)acElem.Attribute(Properties.Settings.Default.Short),
                                                        Group = (String)acElem.Attribute(Properties.Settings.Default.Group),
                                                        CRC = (String)acElem.Attribute(Properties.Settings.Default.CRC)
                                                    }).ToList();


                // --- scopes -----------------------------------------

                List<IConfigEntryScope> ceis = null;

                // Scopes are read from Scopelist. Only IsInternal is required, because of its
                // Boolean cast.
                ceis = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.Scopelist)
                                   .Elements(Properties.Settings.Default.Scope)
                                   .Select(sElem => (IConfigEntryScope)
                                                    new ConfigEntryScope() 
                                                    { 
                                                        // ScopeValue takes the Value attribute, just like
                                                        // the other entry types.
                                                        ScopeValue = (string)sElem.Attribute(Properties.Settings.Default.Value),
                                                        Id = (string)sElem.Attribute(Properties.Settings.Default.Id),
                                                        IsInternal = (Boolean)sElem.Attribute(Properties.Settings.Default.IsInternal),
                                                        CRC = (string)sElem.Attribute(Properties.Settings.Default.CRC)
                                                    }).ToList();


                // --- functions --------------------------------------

                List<IConfigEntryFunction> cef = null;

                // Functions are read from FunctionLists, each with a required IsSynchronize flag.
                cef = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.FunctionLists)
                                   .Elements(Properties.Settings.Default.Function)
                                   .Select(fElem => (IConfigEntryFunction)
                                                    new ConfigEntryFunction() 
                                                    {
                                                        // The field layout matches time functions below.
                                                        // Only the section and element names differ.
                                                        FunctionValue = (string)fElem.Attribute(Properties.Settings.Default.Value),
                                                        Id = (string)fElem.Attribute(Properties.Settings.Default.Id),
                                                        IsSynchronize = (Boolean)fElem.Attribute(Properties.Settings.Default.IsSynchronize),
                                                        CRC = (string)fElem.Attribute(Properties.Settings.Default.CRC)
                                                    }).ToList();


                // --- timefunctions ----------------------------------

                List<IConfigEntryTimeFunction> ceti = null;

                // Time functions are read from TimeFunctionsLists. The element name is the same
                // TimeFunction setting that Cause and Effect use as an attribute name.
                ceti = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.TimeFunctionsLists)
                                   .Elements(Properties.Settings.Default.TimeFunction)
                                   .Select(fElem => (IConfigEntryTimeFunction)
                                                    new ConfigEntryTimeFunction() 
                                                    {
                                                        // IsSynchronize is required here as well, because a
                                                        // missing value throws and the method returns null.
                                                        TimeFunctionValue = (string)fElem.Attribute(Properties.Settings.Default.Value),
                                                        Id = (string)fElem.Attribute(Properties.Settings.Default.Id),
                                                        IsSynchronize = (Boolean)fElem.Attribute(Properties.Settings.Default.IsSynchronize),
                                                        CRC = (string)fElem.Attribute(Properties.Settings.Default.CRC)
                                                    }).ToList();


                // ---  intersectionvalues ----------------------------

                List<IConfigEntryIntersectionValue> cevs = null; 

                // Intersection values are read from IntersectionValues, one per IsEntry element,
                // each with a required IsSetting flag.
                cevs = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.IntersectionValues)
                                   .Elements(Properties.Settings.Default.IsEntry)
                                   .Select(fElem => (IConfigEntryIntersectionValue)
                                                    new ConfigEntryIntersectionValue() 
                                                    {
                                                        // Description may be absent and then becomes null.
                                                        Id = (string)fElem.Attribute(Properties.Settings.Default.Id),
                                                        IntersectionValue = (string)fElem.Attribute(Properties.Settings.Default.Value),
                                                        Description = (string)fElem.Attribute(Properties.Settings.Default.Description),
                                                        IsSetting = (Boolean)fElem.Attribute(Properties.Settings.Default.IsSetting),
                                                        CRC = (string)fElem.Attribute(Properties.Settings.Default.CRC)
                                                    }).ToList();


                // --- constants --------------------------------------
                ConfigEntryStaticConstants cesc = new ConfigEntryStaticConstants();

                // The static constants are single elements rather than lists. They are read with
                // .Value, so a missing element or attribute throws NullReferenceException and the
                // method returns null.
                cesc.CeForcedId = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.StaticConstants)
                                   .Element(Properties.Settings.Default.Forced)
                                   .Attribute(Properties.Settings.Default.Id).Value;

                // Same lookup for the Bypassed constant's id.
                cesc.CeBypassedId = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.StaticConstants)
                                   .Element(Properties.Settings.Default.Bypassed)
                                   .Attribute(Properties.Settings.Default.Id).Value;

                // Same lookup for the Null constant's id.
                cesc.CeNULLId = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.StaticConstants)
                                   .Element(Properties.Settings.Default.Null)
                                   .Attribute(Properties.Settings.Default.Id).Value;




                // The display strings come from the Value attribute of the same three constant
                // elements whose Id was read above.
                cesc.CeForcedString =  xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.StaticConstants)
                                   .Element(Properties.Settings.Default.Forced)
                                   .Attribute(Properties.Settings.Default.Value).Value;

                // Same as above for the Bypassed text.
                cesc.CeBypassedString =  xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.StaticConstants)
                                   .Element(Properties.Settings.Default.Bypassed)
                                   .Attribute(Properties.Settings.Default.Value).Value;

                // Same as above for the Null text.
                cesc.CeNULLString = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.StaticConstants)
                                   .Element(Properties.Settings.Default.Null)
                                   .Attribute(Properties.Settings.Default.Value).Value;

                // The CRC for the constants sits on the StaticConstants element itself, not on its
                // children.
                cesc.CRC = xdocument.Element(Properties.Settings.Default.Matrix)
                                   .Element(Properties.Settings.Default.Configuration)
                                   .Element(Properties.Settings.Default.StaticConstants).Attribute(Properties.Settings.Default.CRC).Value;


                // --- validationentry --------------------------------

                List<IValidationEntry> cev = null;

                // Validation entries are read from Matrix/Validation, a sibling of Configuration
                // and not one of its children. A file that has a configuration section but no
                // validation section therefore still yields null.
                cev = xdocument.Element(Properties.Settings.Default.Matrix)
                               .Element(Properties.Settings.Default.Validation).Elements(Properties.Settings.Default.ValEntry)
                               .Select(entriesElem => (IValidationEntry)
                                                      new ValidationEntry() 
                                                      {
                                                          // CanEmpty is the only required attribute here. The
                                                          // regular expression is stored as text and is not
                                                          // compiled at this point.
                                                          ValidationId =  (string)entriesElem.Attribute(Properties.Settings.Default.Id),
                                                          TargetId = (string)entriesElem.Attribute(Properties.Settings.Default.TargetId),
                                                          CanEmpty = (Boolean)entriesElem.Attribute(Properties.Settings.Default.CanEmpty),
                                                          RegularExpression = (string)entriesElem.Attribute(Properties.Settings.Default.Regex),
                                                          MessageRefId = (string) entriesElem.Attribute(Properties.Settings.Default.MessageId),
                                                          Description = (string)entriesElem.Attribute(Properties.Settings.Default.Description),
                                                          CRC = (string)entriesElem.Attribute(Properties.Settings.Default.CRC)
                                                      }).ToList();




                // --- configentries --------------------------------------
                return new AllConfigEntries() 
                { 
                    ConfigDataTypes = cedt, 
                    ConfigActConds = ceac,
                    ConfigFunctions = cef, 
                    ConfigScopes = ceis, 
                    ConfigTimeFunctions = ceti, 
                    ConfigIntersectionValues = cevs, 
                    ConfigStaticConstants = cesc, 
                    ValidationEntries = cev
                };
            }
            catch (Exception) 
            {
                // Every failure inside the method ends here. Callers must check for null and
                // cannot learn which section was missing or malformed.
                return null;
            }
        }

        #endregion public methods
        //------------------------------------------------------------------------------------------
    }
}
