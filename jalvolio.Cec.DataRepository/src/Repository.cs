/*
 * Keeps a cause-and-effect chart in memory: causes, effects, one row of intersection cells per
 * cause with one cell per effect, IEC variables that point back at them, groups, chart information
 * and view options. A chart comes in through OpenCeChart from an ICeReader, or NewCecChart starts
 * one from the static ConfigImporter data. The add, insert, delete, save and verify methods edit
 * it, and SaveCeChart hands it to an ICeWriter. Causes, effects, cells, variables and the chart
 * information each carry a CRC built from their ToString text by IntegrityChecker. Most edits
 * check the stored CRC, change the object, then store a new CRC, and a mismatch throws
 * WrongCrcException. Edits raise events for the controller, set IsChanged and recompute
 * IsAllVerified through CheckIfAllVerified. List getters return new lists of the same objects,
 * narrowed to groups whose Show flag is set while IsFilter is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.Helper;

namespace jalvolio.Cec.DataRepository
{
    /// <summary>
    /// The Repository class.
    /// </summary>
    public class Repository : IRepository
    {
        /// <summary>
        /// Set by OpenCeChart to the reader it was given. Only that method reads from it.
        /// </summary>
        private ICeReader cecReader;
        /// <summary>
        /// Replaced on each SaveCeChart call with the writer passed in, then asked to store all
        /// lists in one SaveAllData call.
        /// </summary>
        private ICeWriter cecWriter;
        /// <summary>
        /// Becomes true in InitializeRepository. AddNewCause, AddNewEffect, both AddNewIecVariable
        /// overloads and SetValueOfIecVariable throw while it is false. The insert, save and delete
        /// methods do not check it.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Backing field of IsAllVerified. Only CheckIfAllVerified sets it to true; several edit
        /// methods set it to false directly.
        /// </summary>
        private bool isAllVerified;
        /// <summary>
        /// Backing field of IsChanged. Edits set it, and only InitializeRepository, a successful
        /// OpenCeChart and SaveCeChart set it back to false.
        /// </summary>
        private bool isChanged;
        
        /// <summary>
        /// Stays empty unless the string constructor is used. The long AddNewIecVariable overload
        /// copies it into the OpcPathName of every variable it creates, whatever path the caller
        /// passed.
        /// </summary>
        private string opcServerPath;
        private IGuiViewOptions guiviewoption;
        private ICEInformation ceinformation;
        
        /// <summary>
        /// The list order is the view order of the causes. intersections[i] must be the row of
        /// causes[i], and insert/delete methods renumber Vieworder to the index after each change
        /// to keep this pairing.
        /// </summary>
        private List<ICEObject> causes;
        /// <summary>
        /// The list order is the column order. Cell j of every row must belong to effects[j], which
        /// DeleteEffect, SaveEffect and the insert methods check or restore by index.
        /// </summary>
        private List<ICEObject> effects;
        /// <summary>
        /// Full, unfiltered rows. Each row has an IdCause and a CurrentIntersectionList whose cells
        /// carry the cause and effect ids and names they link.
        /// </summary>
        private List<IRowIntersection> intersections;
        /// <summary>
        /// Rebuilt by GetIntersections whenever IsFilter is on. Its row objects are copies, but
        /// their cells are the same objects as in intersections, so flags set on one are seen
        /// through the other.
        /// </summary>
        private List<IRowIntersection> filteredintersections;
        /// <summary>
        /// Holds one count per intersection column as strings. CheckSorNs refills it on every
        /// GetMValues call.
        /// </summary>
        private List<string> mvalues;
        /// <summary>
        /// Each variable's RefList records who uses it. The first RefTag of a variable made for a
        /// cause or effect object has SourceId equal to that object's id, which
        /// AddNewCeObjectToIecVarList and DeleteVarRefsFromVarList rely on.
        /// </summary>
        private List<IIecVariable> iecVariables;
        /// <summary>
        /// Each group lists cause and effect ids in Causelist and Effectlist and has a Show flag.
        /// The filter in the getters and CheckSorNs depends on both.
        /// </summary>
        private List<IGroup> groups;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Repository()
        {
            // Reader and writer stay null until OpenCeChart or SaveCeChart supplies them.
            this.cecReader = null;
            this.cecWriter = null;
            this.IsAllVerified = false;
            this.isInitialized = false;
            this.IsFilter = false;
            this.opcServerPath = string.Empty;
            // Runs last because InitializeRepository first calls ClearAll, whose null checks let
            // it pass over the lists that do not exist yet, and then creates every list.
            this.InitializeRepository();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="opcPath">Opc-Path for new static variable.</param>
        public Repository(string opcPath)
            : this()
        {
            // The chained parameterless constructor has already built empty lists. The path only
            // affects variables created afterwards through the long AddNewIecVariable overload.
            this.opcServerPath = opcPath;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Initializes the data of repository and sets default.
        /// </summary>
        /// <returns></returns>
        public bool InitializeRepository()
        {
            // ClearAll also empties the cell list of every row. Callers that still hold row
            // objects from a getter will see those rows become empty, because getters copy only
            // the outer list.
            this.ClearAll();  // bereinige den alten inhalt

            // initialisiere listen
            this.causes = new List<ICEObject>();
            this.effects = new List<ICEObject>();
            this.intersections = new List<IRowIntersection>();
            this.filteredintersections = new List<IRowIntersection>();
            this.iecVariables = new List<IIecVariable>();
            this.groups = new List<IGroup>();
            this.ceinformation = new CEInformation();
            // The CRC is taken from the fresh object's text, so later CheckCeInformation calls in
            // CheckAllCRC, GetCEInformation and the CEInfo methods pass on an untouched new chart.
            this.ceinformation.CRC = IntegrityChecker.GetCrcFromString(this.ceinformation.ToString());
            this.guiviewoption = new GuiViewOptions();
            this.mvalues = new List<string>();

            // A freshly reset chart counts as unchanged. IsAllVerified is not reset here and keeps
            // its last value until CheckIfAllVerified runs.
            this.IsChanged = false;

            // From here on the add methods that guard on initialization will run.
            this.isInitialized = true;

            // Nothing in the method reports failure, so the result is true on every path that
            // returns.
            return true;
        }
        /// <summary>
        /// Gets Config-Entries from internal Config (app.config)
        /// </summary>
        private void GetInternalCEConfig()
        {
            // Fills AllMatrixConfigEntries from the static ConfigImporter lists, starting with a
            // fresh container. Each list is copied into a new List, so adding to or removing from
            // the repository's lists leaves ConfigImporter's lists as they are. The entries
            // themselves are shared. A null source list leaves that property as the new container
            // sets it.
            this.AllMatrixConfigEntries = new AllConfigEntries();

            if (ConfigImporter.ConfigDataTypes != null)
            {
                this.AllMatrixConfigEntries.ConfigDataTypes = new List<IConfigEntryDataType>(ConfigImporter.ConfigDataTypes);
            }
            if (ConfigImporter.ConfigIntersectionValues != null)
            {
                this.AllMatrixConfigEntries.ConfigIntersectionValues = new List<IConfigEntryIntersectionValue>(ConfigImporter.ConfigIntersectionValues);
            }
            if (ConfigImporter.ConfigActConds != null)
            {
                this.AllMatrixConfigEntries.ConfigActConds = new List<IConfigEntryActCond>(ConfigImporter.ConfigActConds);
            }
            if (ConfigImporter.ConfigTimeFunctions != null)
            {
                this.AllMatrixConfigEntries.ConfigTimeFunctions = new List<IConfigEntryTimeFunction>(ConfigImporter.ConfigTimeFunctions);
            }
            if (ConfigImporter.ConfigScopes != null)
            {
                this.AllMatrixConfigEntries.ConfigScopes = new List<IConfigEntryScope>(ConfigImporter.ConfigScopes);
            }
            if (ConfigImporter.ConfigFunctions != null)
            {
                this.AllMatrixConfigEntries.ConfigFunctions = new List<IConfigEntryFunction>(ConfigImporter.ConfigFunctions);
            }
            if (ConfigImporter.ConfigStaticConstants != null)
            {
                // Unlike the lists, the static constants object is shared by reference with
                // ConfigImporter.
                this.AllMatrixConfigEntries.ConfigStaticConstants = ConfigImporter.ConfigStaticConstants;
            }
            if (ConfigImporter.ValidationEntries != null)
            {
                this.AllMatrixConfigEntries.ValidationEntries = new List<IValidationEntry>(ConfigImporter.ValidationEntries);
            }
            // The container was just created, so this test always passes. A CRC mismatch in the
            // copied entries is only reported to the controller as an information message, and
            // NewCecChart goes on with the entries.
            if (this.AllMatrixConfigEntries != null)
            {
                if (IntegrityChecker.CheckCeConfigEntries(this.AllMatrixConfigEntries) == false)
                {
                    if (this.MessageToController != null)
                    {
                        this.MessageToController(this, new CeCommandExecutedEventArgs("*** WrongCrcException in internal configuration ***", CommandType.information, ExceptionType.WrongCrcException));
                    }
                }
            }
        }
        /// <summary>
        /// Gets Config-Entries from external Config (aml-Variablenliste).
        /// </summary>
        public void GetExternalCEConfig()
        {
            // Fills AllFrameworkConfigEntries from the same ConfigImporter source. OpenCeChart
            // compares a loaded chart's entries against this set and SaveCeChart chooses which set
            // to write by the same comparison, so both depend on this having run. Without it,
            // SaveCeChart skips the comparison and the temporary variables are still generated.
            this.AllFrameworkConfigEntries = new AllConfigEntries();

            if (ConfigImporter.ConfigDataTypes != null)
            {
                this.AllFrameworkConfigEntries.ConfigDataTypes = new List<IConfigEntryDataType>(ConfigImporter.ConfigDataTypes);
            }
            if (ConfigImporter.ConfigIntersectionValues != null)
            {
                this.AllFrameworkConfigEntries.ConfigIntersectionValues = new List<IConfigEntryIntersectionValue>(ConfigImporter.ConfigIntersectionValues);
            }
            if (ConfigImporter.ConfigActConds != null)
            {
                this.AllFrameworkConfigEntries.ConfigActConds = new List<IConfigEntryActCond>(ConfigImporter.ConfigActConds);
            }
            if (ConfigImporter.ConfigTimeFunctions != null)
            {
                this.AllFrameworkConfigEntries.ConfigTimeFunctions = new List<IConfigEntryTimeFunction>(ConfigImporter.ConfigTimeFunctions);
            }
            if (ConfigImporter.ConfigScopes != null)
            {
                this.AllFrameworkConfigEntries.ConfigScopes = new List<IConfigEntryScope>(ConfigImporter.ConfigScopes);
            }
            if (ConfigImporter.ConfigFunctions != null)
            {
                this.AllFrameworkConfigEntries.ConfigFunctions = new List<IConfigEntryFunction>(ConfigImporter.ConfigFunctions);
            }
            if (ConfigImporter.ConfigStaticConstants != null)
            {
                this.AllFrameworkConfigEntries.ConfigStaticConstants = ConfigImporter.ConfigStaticConstants;
            }
            if (ConfigImporter.ValidationEntries != null)
            {
                this.AllFrameworkConfigEntries.ValidationEntries = new List<IValidationEntry>(ConfigImporter.ValidationEntries);
            }
            if (this.AllFrameworkConfigEntries != null)
            {
                // A mismatch is reported but not thrown, so the framework set is kept as read.
                if (IntegrityChecker.CheckCeConfigEntries(this.AllFrameworkConfigEntries) == false)
                {
                    if (this.MessageToController != null)
                    {
                        this.MessageToController(this, new CeCommandExecutedEventArgs("*** WrongCrcException in external configuration ***", CommandType.information, ExceptionType.WrongCrcException));
                    }
                }
            }
        }
        #endregion

        #region Event-Implementations (Repository)
        /// <summary>
        /// < message to controller>
        /// </summary>
        public event EventHandler<CeCommandExecutedEventArgs> MessageToController;
        /// <summary>
        /// <cause verfied>
        /// </summary>
        public event EventHandler<CauseVerifiedEventArgs> CauseVerified;
        /// <summary>
        /// <cause added>
        /// </summary>
        public event EventHandler<CauseAddedEventArgs> CauseAdded;
        /// <summary>
        /// <cause inserted>
        /// </summary>
        public event EventHandler<CauseInsertedEventArgs> CauseInserted;
        /// <summary>
        /// <cause deleted>
        /// </summary>
        public event EventHandler<CauseDeletedEventArgs> CauseDeleted;
        /// <summary>
        /// <cause saved>
        /// </summary>
        public event EventHandler<CauseSavedEventArgs> CauseSaved;

        /// <summary>
        /// <effect verfied>
        /// </summary>
        public event EventHandler<EffectVerifiedEventArgs> EffectVerified;
        /// <summary>
        /// <effect saved>
        /// </summary>
        public event EventHandler<EffectSavedEventArgs> EffectSaved;
        /// <summary>
        /// <effect deleted>
        /// </summary>
        public event EventHandler<EffectDeletedEventArgs> EffectDeleted;
        /// <summary>
        /// <effect added>
        /// </summary>
        public event EventHandler<EffectAddedEventArgs> EffectAdded;
        /// <summary>
        /// <effect inserted>
        /// </summary>
        public event EventHandler<EffectInsertedEventArgs> EffectInserted;

        /// <summary>
        /// <intersection saved>
        /// </summary>
        public event EventHandler<IntersectionSavedEventArgs> IntersectionSaved;
        /// <summary>
        /// <intersection verified>
        /// </summary>
        public event EventHandler<IntersectionVerifiedEventArgs> IntersectionVerified;

        /// <summary>
        /// <ceinformation saved>
        /// </summary>
        public event EventHandler<CEInformationSavedEventArgs> CEInformationSaved;

        /// <summary>
        /// <guiviewoption saved>
        /// </summary>
        public event EventHandler<GuiViewOptionsSavedEventArgs> GuiViewOptionsSaved;

        /// <summary>
        /// <ceinfo verified>
        /// </summary>
        public event EventHandler<CEInformationVerifiedEventArgs> CEInfoVerified;

        #endregion

        #region Properties (Repository)
        /// <summary>
        /// Gets and sets all configentries.
        /// </summary>
        public IAllConfigEntries AllMatrixConfigEntries { get; set; }

        /// <summary>
        /// Gets and sets all frameworkconfigentries.
        /// </summary>
        public IAllConfigEntries AllFrameworkConfigEntries { get; set; }

        /// <summary>
        /// Gets if any change occurred.
        /// </summary>
        public bool IsChanged
        {
            // Public read, private write: only the repository's own edit, open, save and reset
            // paths move this flag.
            get
            {
                return this.isChanged;
            }
            private set
            {
                this.isChanged = value;
            }
        }
        /// <summary>
        /// Gets and sets if cause/effect-filter is on or off.
        /// </summary>
        public bool IsFilter { get; set; }
        /// <summary>
        /// Gets and sets the actual count of groups.
        /// </summary>
        public int GroupCount { get; set; }
        /// <summary>
        /// Gets if all objects is verified.
        /// </summary>
        public bool IsAllVerified
        {
            // Read by the controller. It is accurate only after CheckIfAllVerified has run, which
            // most edit methods do at their end.
            get
            {
                return this.isAllVerified;
            }
            private set
            {
                this.isAllVerified = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Deletes the entire contents of the repository.
        /// </summary>
        public void ClearAll()
        {
            // Each list is checked for null because the first call comes from the constructor
            // before InitializeRepository has created any list.
            if (this.causes != null)
            {
                this.causes.Clear();
            }
            if (this.effects != null)
            {
                this.effects.Clear();
            }
            if (this.intersections != null)
            {
                // Cell lists are emptied row by row before the row list itself is cleared.
                foreach (var item in this.intersections)
                {
                    if (item.CurrentIntersectionList != null)
                    {
                        item.CurrentIntersectionList.Clear();
                    }
                }
                this.intersections.Clear();
            }
            if (this.filteredintersections != null)
            {
                foreach (var item in this.filteredintersections)
                {
                    if (item.CurrentIntersectionList != null)
                    {
                        item.CurrentIntersectionList.Clear();
                    }
                }
                // The filtered rows share their cell objects with the full rows, but each filtered
                // row has its own cell list, which is cleared here as well.
                this.filteredintersections.Clear();
            }
            if (this.iecVariables != null)
            {
                this.iecVariables.Clear();
            }
            if (this.groups != null)
            {
                this.groups.Clear();
            }
        }
        /// <summary>
        /// Makes a check of all crc's.
        /// </summary>
        public void CheckAllCRC()
        {
            // Checks every stored object and throws WrongCrcException on the first mismatch,
            // naming the kind of object and its id. The foreach loops cast each element to the
            // concrete class (CEObject, IecVariable, RowIntersection, SingleIntersection), so an
            // element of another class that implements the interface throws InvalidCastException
            // instead.
            foreach (CEObject cause in this.causes)
            {
                if (IntegrityChecker.CheckCeObject(cause) == false)
                {
                    throw new WrongCrcException("Cause", cause.Id);
                }
            }
            foreach (CEObject effect in this.effects)
            {
                if (IntegrityChecker.CheckCeObject(effect) == false)
                {
                    throw new WrongCrcException("Effect", effect.Id);
                }
            }
            foreach (IecVariable ivar in this.iecVariables)
            {
                if (IntegrityChecker.CheckIecVariable(ivar) == false)
                {
                    throw new WrongCrcException("IecVariable", ivar.Id);
                }
            }
            foreach (IRowIntersection rs in this.intersections)
            {
                foreach (SingleIntersection si in ((RowIntersection)rs).CurrentIntersectionList)
                {
                    if (IntegrityChecker.CheckIntersection(si) == false)
                    {
                        throw new WrongCrcException("Intersetion", si.Id);
                    }
                }
            }
            // Filtered cells are the same objects as in the full rows, so a mismatch here would
            // already have thrown in the loop above.
            foreach (IRowIntersection rs in this.filteredintersections)
            {
                foreach (SingleIntersection si in ((RowIntersection)rs).CurrentIntersectionList)
                {
                    if (IntegrityChecker.CheckIntersection(si) == false)
                    {
                        throw new WrongCrcException("Intersetion", si.Id);
                    }
                }
            }
            // The chart information is checked last. An information object that is not a
            // CEInformation reaches the checker as null through the as cast.
            if (IntegrityChecker.CheckCeInformation(this.ceinformation as CEInformation) == false)
            {
                throw new WrongCrcException("Information", this.ceinformation.ProjectId);
            }
        }

        /// <summary>
        /// Inits a new cecchart.
        /// </summary>
        /// <returns>Returns true if success.</returns>
        public bool NewCecChart()
        {
            // Loads the internal configuration into AllMatrixConfigEntries and, when framework
            // variables were imported, runs the conflict check against them. The existing lists
            // are not reset here, so a clean new chart needs InitializeRepository first. Any
            // exception from either step is swallowed and reported only as false.
            try
            {
                this.GetInternalCEConfig(); // Stammdaten des internen Frameworks holen
                if (VariableImporter.FrameVars != null)
                {
                    // CheckVariables adds a placeholder variable to an empty variable list and
                    // merges framework variables whose data type exists in the configuration just
                    // loaded.
                    this.CheckVariables(); // Konfliktprüfung erfolgt hier
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Opens a ceChart.
        /// </summary>
        /// <param name="cereader">An instantiated ceReader</param>
        /// <returns>Returns true if success.</returns>
        public bool OpenCeChart(ICeReader cereader)
        {
            // The old content is cleared before the reader's state is checked, so an uninitialized
            // reader leaves an empty chart and returns false.
            this.cecReader = cereader;
            this.ClearAll();

            if (!this.cecReader.IsInit)
            {
                return false;
            }

            // hole alle face elements
            this.causes = this.cecReader.GetAllCauses();            // causeList
            this.effects = this.cecReader.GetAllEffects();          // effectList
            this.intersections = this.cecReader.GetAllIntersections();  // intersectionList
            this.ceinformation = this.cecReader.GetCeInformation();     // CE-Info

            try
            {
                // hole die stammdaten des matrixprojekts
                this.AllMatrixConfigEntries = cecReader.GetAllConfigEntries();
                // A chart without configuration cannot be used. Causes, effects, rows and
                // information are already replaced when this returns false.
                if (this.AllMatrixConfigEntries == null)
                {
                    if (this.MessageToController != null)
                    {
                        this.MessageToController(this, new CeCommandExecutedEventArgs("No config entries in ce matrix exist! Opening cancelled!", CommandType.information, ExceptionType.genericException));
                    }
                    return false;
                }
                // This throw is passed on unchanged by the first catch below, so a damaged
                // configuration reaches the caller as WrongCrcException, not as false.
                if (IntegrityChecker.CheckCeConfigEntries(this.AllMatrixConfigEntries) == false)
                {
                    throw new WrongCrcException("configuration", string.Empty);
                }

                // herausfinden ob gleiche stammdaten wie in der variablenliste existieren
                bool success = IntegrityChecker.CompareCeConfigEntries(this.AllMatrixConfigEntries, this.AllFrameworkConfigEntries);
                // The replacement in the failure branch sits inside this handler check. Without a
                // MessageToController subscriber the chart keeps its own configuration even when
                // the comparison fails.
                if (this.MessageToController != null)
                {
                    if (success == false)
                    {
                        this.MessageToController(this, new CeCommandExecutedEventArgs("Comparing configuration entries (chart vs. framework)...  Failed! ", CommandType.message, ExceptionType.noException));
                        // On a mismatch the chart adopts the framework configuration object
                        // itself, so both properties then refer to the same instance.
                        this.AllMatrixConfigEntries = this.AllFrameworkConfigEntries;
                    }
                    else
                    {
                        this.MessageToController(this, new CeCommandExecutedEventArgs("Comparing configuration entries (chart vs. framework)...  Success! ", CommandType.information, ExceptionType.noException));
                    }
                }

                // hole alle variablen
                this.iecVariables = cecReader.GetAllIecVariables();
                // Runs after the configuration is settled because it reads ConfigDataTypes and the
                // CeNULLString from AllMatrixConfigEntries. It may add variables and rename
                // conflicting cause/effect variables to the null string.
                this.CheckVariables();  // Konfliktprüfung erfolgt hier

                // hole alles für Groups
                this.groups = cecReader.GetAllGroups();

                // hole guioptions
                this.guiviewoption = cecReader.GetGuiViewOptions();
                // A chart stored without view options gets defaults, so GetGuiViewOptions has an
                // object to clone.
                if (this.guiviewoption == null)
                {
                    this.guiviewoption = new GuiViewOptions();
                }
            }
            catch (WrongCrcException wEx)
            {
                // CRC errors are passed on. Any other exception leaves the chart partly loaded,
                // so the open fails.
                throw wEx;
            }
            catch (Exception)
            {
                return false;
            }
            
            // prüfe alle checksummen
            this.CheckAllCRC();

            // The merge done by CheckVariables may have changed variables and causes, but the
            // freshly opened chart still counts as unchanged.
            this.IsChanged = false;
            // Recomputes IsAllVerified from the loaded flags, since the constructor or an earlier
            // chart may have left any value.
            this.CheckIfAllVerified();

            return true;
        }
        /// <summary>
        /// Saves a cecChart.
        /// </summary>
        /// <param name="cewriter">An instantiated ceWriter.</param>
        /// <returns>Returns true if success.</returns>
        public bool SaveCeChart(ICeWriter cewriter)
        {
            // prüfe alle checksummen
            this.CheckAllCRC();

            // CheckAllCRC has already run against the stored data, so a damaged object throws
            // before the writer is even looked at.
            this.cecWriter = cewriter;
            if (this.cecWriter.IsInit == false)
            {
                throw new Exception("Error occurred in SaveCeChart! CeWriter not initialized!");
            }

            // With no framework set the chart's own configuration counts as matching and is saved.
            bool success = true;
            if (this.AllFrameworkConfigEntries != null)
            {
                success = IntegrityChecker.CompareCeConfigEntries(this.AllMatrixConfigEntries, this.AllFrameworkConfigEntries);
            }

            if (success == true)
            {
                // Regenerates the temporary and timer variables into iecVariables before writing,
                // so they become part of the saved chart and stay in memory afterwards.
                this.GenerateTmpVars();
                if (this.cecWriter.SaveAllData(this.ceinformation, this.causes, this.effects, this.intersections, this.iecVariables, this.groups, this.guiviewoption, this.AllMatrixConfigEntries) == false)
                {
                    throw new Exception("Error occurred in SaveCeChart! CeWriter cannot save!");
                }
            }
            else
            {
                // When the configurations differ, the chart is written with the framework
                // configuration and without regenerating temporary variables.
                if (this.cecWriter.SaveAllData(this.ceinformation, this.causes, this.effects, this.intersections, this.iecVariables, this.groups, this.guiviewoption, this.AllFrameworkConfigEntries) == false)
                {
                    throw new Exception("Error occurred in SaveCeChart! CeWriter cannot save!");
                }
            }

            // Reached only when the writer reports success, since both failure paths throw.
            this.IsChanged = false;

            return true;
        }
        /// <summary>
        /// Gets generates necessary temporary timer variables.
        /// </summary>
        private void GenerateTmpVars()
        {
            // Looks up the internal scope. When present, all variables in that scope whose CecName
            // starts with "__" are removed first, so each save rebuilds them from the current
            // chart. The copy lets the loop remove from the real list while iterating.
            ConfigEntryScope chartscope = this.AllMatrixConfigEntries.ConfigScopes.Find(v => v.IsInternal == true) as ConfigEntryScope;
            if (chartscope != null)
            {
                // loesche alte tmpvars
                List<IIecVariable> delVarList = new List<IIecVariable>(this.iecVariables);
                foreach (IecVariable ivar in delVarList)
                {
                    if (ivar.CecName.StartsWith("__") && ivar.Scope == chartscope.ScopeValue)
                    {
                        this.iecVariables.Remove(ivar);
                    }
                }
            }
            else
            {
                // Without an internal scope in the configuration nothing is removed and new
                // variables get this default scope value.
                chartscope = new ConfigEntryScope { ScopeValue = "LOCAL", Id = "sc0000", IsInternal = true };
            }

            // generiere die timervariablen (over a copy: the loop adds variables)
            foreach (IecVariable ivar in new List<IIecVariable>(this.iecVariables))
            {
                // A variable needs a temporary twin only when its RefList has both an input
                // reference and an output reference, by SourceType.
                bool ibool = false;
                bool obool = false;
                foreach (RefTag rt in ivar.RefList)
                {
                    if (rt.SourceType == ConfigImporter.StaticInputVarString)
                    {
                        ibool = true;
                    }
                    if (rt.SourceType == ConfigImporter.StaticOutputVarString)
                    {
                        obool = true;
                    }
                }
                if (ibool && obool)
                {
                    // erstelle die TmpVar
                    bool isboolean = true;
                    // Example: a variable with CecName "Pump" used as cause input and effect
                    // output gets a twin named "__Pump" with the same data type, the local
                    // variable source type, and the original's CecName and id as source.
                    string newTmpVarName = "__" + ivar.CecName;

                    // prüfe ob es die schon gibt
                    if (this.iecVariables.Find(v => v.CecName == newTmpVarName) is IecVariable)
                    {
                        // A twin that already exists, for example in a scope other than the
                        // internal one, is not added a second time.
                        continue;
                    }

                    // füge neue iecVars dazu
                    this.AddNewIecVariable(newTmpVarName, string.Empty, ivar.DataType, isboolean, ConfigImporter.StaticLocalVarString, ivar.CecName, ivar.Id, ivar.Id, string.Empty, string.Empty, chartscope.ScopeValue, string.Empty, string.Empty);
                }
            }

            // generiere die timerfunktionsbausteine
            foreach (Cause cause in this.causes)
            {
                // Each cause with a time function gets a timer variable whose data type is the
                // time function. Example: TimeFunction "T1" on cause "c003" gives "__T1_c003".
                // These are added without a name check; only the removal step at the top clears
                // earlier ones.
                if (cause.TimeFunction != string.Empty)
                {
                    // The cause id in the name keeps timers of different causes with the same time
                    // function apart.
                    string newTimerName = "__" + cause.TimeFunction + "_" + cause.Id;
                    bool isboolean = true;

                    // füge neue iecVars dazu
                    this.AddNewIecVariable(newTimerName, string.Empty, cause.TimeFunction, isboolean, ConfigImporter.StaticTimerVarString, cause.Name, cause.Id, cause.Id, string.Empty, string.Empty, chartscope.ScopeValue, string.Empty, string.Empty);
                }
            }

            // Effects get the same kind of timer variable as causes, named from the effect's time
            // function and id.
            foreach (Effect effect in this.effects)
            {
                if (effect.TimeFunction != string.Empty)
                {
                    string newTimerName = "__" + effect.TimeFunction + "_" + effect.Id;
                    bool isboolean = true;

                    // füge neue iecVars dazu
                    this.AddNewIecVariable(newTimerName, string.Empty, effect.TimeFunction, isboolean, ConfigImporter.StaticTimerVarString, effect.Name, effect.Id, effect.Id, string.Empty, string.Empty, chartscope.ScopeValue, string.Empty, string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the guioption object from repository.
        /// </summary>
        /// <returns>IGuiViewOptions API</returns>
        public IGuiViewOptions GetGuiViewOptions()
        {
            // A clone is returned so callers cannot change the stored options without
            // SaveGuiViewOptions.
            if (this.guiviewoption != null)
            {
                return this.guiviewoption.Clone() as IGuiViewOptions;
            }
            return null;
        }
        /// <summary>
        /// Gets the ceinformation object from repository.
        /// </summary>
        /// <returns>ICEInformation API</returns>
        public ICEInformation GetCEInformation()
        {
            // Throws instead of returning data whose CRC does not match. The caller receives a
            // clone, and edits to it only take effect through SaveCEInformation.
            if (IntegrityChecker.CheckCeInformation(this.ceinformation as CEInformation) == false)
            {
                throw new WrongCrcException("information", this.ceinformation.ProjectId);
            }
            return this.ceinformation.Clone() as ICEInformation;
        }

        /// <summary>
        /// Gets iecVariables list from repository.
        /// </summary>
        /// <returns>Returns a list of IecVariables.</returns>
        public List<IIecVariable> GetIecVariables()
        {
            // Every variable's CRC is checked before the list is handed out. The first mismatch
            // throws WrongCrcException.
            foreach (IecVariable ivar in this.iecVariables)
            {
                if (IntegrityChecker.CheckIecVariable(ivar) == false)
                {
                    throw new WrongCrcException("iecVariable", ivar.Id);
                }
            }
            
            // An empty list gets one placeholder variable, with the fixed null-variable id and the
            // configured null string as name, type and PId, so callers always receive at least one
            // entry. This changes the stored list but not IsChanged.
            if (this.iecVariables.Count == 0)
            {
                // Fallback used when no configuration or no static constants are loaded.
                string ceNULLstr = "[null]";
                if (this.AllMatrixConfigEntries != null)
                {
                    if (this.AllMatrixConfigEntries.ConfigStaticConstants != null)
                    {
                        ceNULLstr = this.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString;
                    }
                }

                IecVariable nullVar = new IecVariable
                {
                    Id = ConfigImporter.StaticNullIecVariableId,
                    CecName = ceNULLstr,
                    IecName = string.Empty,

                    DataType = ceNULLstr,
                    IsBooleanDataType = false,

                    FetchIecName = string.Empty,
                    OpcPathName = string.Empty,

                    Scope = string.Empty,
                    Description = string.Empty,
                    PId = ceNULLstr,
                    CRC = string.Empty,
                    
                    IsConflict = false,
                    IsChanged = false,
                    IsVerified = false,
                    IsCeObject = false,
                    RefList = new List<IRefTag>()
                };

                // The placeholder gets a valid CRC so later checks and saves accept it.
                nullVar.CRC = IntegrityChecker.GetCrcFromString(nullVar.ToString());

                this.iecVariables.Add(nullVar);
            }
            // A new list of the same variable objects; changes made to an element are changes to
            // the stored variable.
            return new List<IIecVariable>(this.iecVariables);
        }
        /// <summary>
        /// Gets the list of Effects from the repository.
        /// </summary>
        /// <returns>Returns a list of CeObjects.</returns>
        public List<ICEObject> GetEffects()
        {
            // CRCs of all effects are checked, filtered or not.
            foreach (CEObject effect in this.effects)
            {
                if (IntegrityChecker.CheckCeObject(effect) == false)
                {
                    throw new WrongCrcException("effect", effect.Id);
                }
            }

            // With the filter on, an effect is returned when at least one group with Show set
            // lists its id. Order follows the effect list and each effect appears once. Example:
            // hidden group G1 lists e001, shown group G2 lists e001 and e003: result is e001,
            // e003.
            if (this.IsFilter)
            {
                List<ICEObject> virtualEffects = new List<ICEObject>();
                foreach (CEObject effect in this.effects)
                {
                    bool bGo = false;
                    // The inner break only leaves the current group's list. bGo carries the match
                    // out so no further groups are searched for this effect.
                    foreach (Group g in this.groups)
                    {
                        foreach (CeObjectRef cor in g.Effectlist)
                        {
                            if (effect.Id == cor.IdRef)
                            {
                                if (g.Show)
                                {
                                    virtualEffects.Add(effect);
                                    bGo = true;
                                    break;
                                }
                            }
                        }
                        if (bGo)
                        {
                            break;
                        }
                    }
                }
                return new List<ICEObject>(virtualEffects);
            }

            // Without the filter the whole list is returned as a new list of the same objects.
            return new List<ICEObject>(this.effects);
        }
        /// <summary>
        /// Gets the list of Causes from the repository.
        /// </summary>
        /// <returns>Returns a list of CeObjects.</returns>
        public List<ICEObject> GetCauses()
        {
            // Same checks and filtering as GetEffects, applied to causes and each group's
            // Causelist.
            foreach (CEObject cause in this.causes)
            {
                if (IntegrityChecker.CheckCeObject(cause) == false)
                {
                    throw new WrongCrcException("cause", cause.Id);
                }
            }

            // A cause passes the filter when any group with Show set lists its id. Hidden groups
            // that list it do not remove it.
            if (this.IsFilter)
            {
                List<ICEObject> virtualCauses = new List<ICEObject>();
                foreach (CEObject cause in this.causes)
                {
                    bool bGo = false;
                    foreach (Group g in this.groups)
                    {
                        foreach (CeObjectRef cor in g.Causelist)
                        {
                            if (cause.Id == cor.IdRef)
                            {
                                if (g.Show)
                                {
                                    virtualCauses.Add(cause);
                                    bGo = true;
                                    break;
                                }
                            }
                        }
                        if (bGo)
                        {
                            break;
                        }
                    }
                }
                return new List<ICEObject>(virtualCauses);
            }
            return new List<ICEObject>(this.causes);
        }
        /// <summary>
        /// Gets the list of mValues for each effect/groupshow from the repository.
        /// </summary>
        /// <returns>Returns a list of mValues for each e/gs.</returns>
        public List<string> GetMValues()
        {
            // Counts are rebuilt on every call. With the filter on they come from
            // filteredintersections as last built by GetIntersections, so that call must come
            // first for the counts to match the current filter.
            this.CheckSorNs();
            return new List<string>(this.mvalues);
        }
        /// <summary>
        /// Gets the list of unfiltered Intersections from the repository.
        /// </summary>
        /// <returns>Returns a list of IntersectionRows.</returns>
        public List<IRowIntersection> GetUnfilteredIntersections()
        {
            // Returns all rows regardless of IsFilter, after checking every cell's CRC.
            foreach (IRowIntersection rs in this.intersections)
            {
                foreach (SingleIntersection si in ((RowIntersection)rs).CurrentIntersectionList)
                {
                    if (IntegrityChecker.CheckIntersection(si) == false)
                    {
                        throw new WrongCrcException("intersection", si.Id);
                    }
                }
            }
            return new List<IRowIntersection>(this.intersections);
        }
        /// <summary>
        /// Gets the list of Intersections from the repository.
        /// </summary>
        /// <returns>Returns a list of IntersectionRows.</returns>
        public List<IRowIntersection> GetIntersections()
        {
            // Cell CRCs are always checked on the full rows, even when the filtered rows are
            // returned.
            foreach (IRowIntersection rs in this.intersections)
            {
                foreach (SingleIntersection si in ((RowIntersection)rs).CurrentIntersectionList)
                {
                    if (IntegrityChecker.CheckIntersection(si) == false)
                    {
                        throw new WrongCrcException("intersection", si.Id);
                    }
                }
            }

            if (this.IsFilter)
            {
                // The old filtered list object is emptied and then replaced by a new one, so a
                // list previously returned by this method is not affected; it was a copy anyway.
                this.filteredintersections.Clear();
                this.filteredintersections = new List<IRowIntersection>();
                // A row is kept when its cause is in a shown group. Within a kept row only cells
                // whose effect is in a shown group remain. Example: effects e001–e003, one shown
                // group listing c002 and e002: the result is one row for c002 holding the single
                // cell (c002, e002).
                foreach (RowIntersection ri in this.intersections)
                {
                    bool bGo = false;
                    foreach (Group g in this.groups)
                    {
                        foreach (CeObjectRef cor in g.Causelist)
                        {
                            if (ri.IdCause == cor.IdRef)
                            {
                                if (g.Show)
                                {
                                    // The row object is a copy, but the kept cells are the stored
                                    // cell objects, not clones.
                                    RowIntersection firi = new RowIntersection(ri);
                                    List<SingleIntersection> lsis = new List<SingleIntersection>();
                                    foreach (SingleIntersection sis in ri.CurrentIntersectionList)
                                    {
                                        bool bGo2 = false;
                                        foreach (Group g2 in this.groups)
                                        {
                                            foreach (CeObjectRef cor2 in g2.Effectlist)
                                            {
                                                if (sis.IdEffect == cor2.IdRef)
                                                {
                                                    if (g2.Show)
                                                    {
                                                        lsis.Add(sis);
                                                        bGo2 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (bGo2)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    // The copied row's cell list is replaced with just the cells
                                    // that passed the effect filter.
                                    firi.CurrentIntersectionList.Clear();
                                    firi.CurrentIntersectionList.AddRange(lsis);
                                    this.filteredintersections.Add(firi);
                                    bGo = true;
                                    break;
                                }
                            }
                        }
                        if (bGo)
                        {
                            break;
                        }
                    }
                }
                // The cached filtered rows are used again by CheckSorNs when GetMValues is called.
                return new List<IRowIntersection>(this.filteredintersections);
            }

            return new List<IRowIntersection>(this.intersections);
        }

        /// <summary>
        /// Gets the list of groups from the repository.
        /// </summary>
        /// <returns>Returns a list of groups.</returns>
        public List<IGroup> GetGroups()
        {
            // Before returning, every cause and effect reference in every group has its NameRef
            // and DescriptionRef refreshed from the current causes and effects. Ids that no longer
            // exist get empty strings.
            foreach (Group group in this.groups)
            {
                foreach (CeObjectRef causeRef in group.Causelist)
                {
                    causeRef.NameRef = this.GetCauseName(causeRef.IdRef);
                    causeRef.DescriptionRef = this.GetCauseDescription(causeRef.IdRef);
                }
                foreach (CeObjectRef effRef in group.Effectlist)
                {
                    effRef.NameRef = this.GetEffectName(effRef.IdRef);
                    effRef.DescriptionRef = this.GetEffectDescription(effRef.IdRef);
                }
            }
            // GroupCount is updated as a side effect of this getter.
            this.GroupCount = this.groups.Count;
            // The groups themselves are shared with the caller, so the name refresh above is
            // visible in groups the caller already holds.
            return new List<IGroup>(this.groups);
        }

        /// <summary>
        /// Adds a new cause to the cecchart.
        /// </summary>
        public void AddNewCause()
        {
            // Adds a cause at the end, creates its own IEC variable and a row with one empty cell
            // per effect, and raises CauseAdded with both.
            if (this.isInitialized == false)
            {
                throw new Exception("Exception from AddNewCause()! Repository must be initialized!");
            }

            // The id is one above the highest numeric suffix among existing causes. Gaps left by
            // deleted causes are not reused.
            string newcauseId = this.GetNewCauseId().ToString();
            // Appending means the new cause's view order equals the current count, which is also
            // the index its row will get.
            int cvieworder = this.causes.Count;

            // lege cause an
            ICEObject newCause = new Cause(newcauseId, cvieworder);
            newCause.IsNew = true;
            // The first entry of the new cause's Varlist has its data type cleared before the CRC
            // is taken, so the stored CRC covers the cleared value. An empty Varlist would throw
            // here.
            newCause.Varlist[0].Datatype = string.Empty;
            newCause.CRC = IntegrityChecker.GetCrcFromString(newCause.ToString());
            this.causes.Add(newCause);

            // lege iecvar an falls nötig
            this.AddNewCeObjectToIecVarList(newCause as Cause, true);

            // wenn die Causeview gefiltert ist dann will ich ab hier
            // die neuen anschließend normal zu sehen
            if (this.IsFilter)
            {
                // With the filter on, the new cause is added to every shown group so it stays
                // visible in the filtered causes.
                foreach (Group g in this.groups)
                {
                    if (g.Show)
                    {
                        CeObjectRef cor = new CeObjectRef { IdRef = newcauseId, NameRef = string.Empty, DescriptionRef = string.Empty };
                        g.Causelist.Add(cor);
                    }
                }
            }

            // lege rowintersettion an
            string newRowIsId = this.GetNewRowIsId();
            // The row is linked to the new cause by id and gets the same view order, keeping
            // intersections[i] paired with causes[i].
            RowIntersection newRowIs = new RowIntersection(string.Empty, newRowIsId, newcauseId, string.Empty, cvieworder, null);

            // jede existierende effect definition wird für den neuen cause angelegt
            int count = 0;
            // One cell per existing effect, in effect order, so cell j of the new row belongs to
            // effects[j] like in every other row.
            foreach (Effect effect in this.effects)
            {
                count++;
                // Cell ids are the row id plus a three-digit counter starting at 001. Example: row
                // "i007" and the third effect give "i007003".
                string isid = newRowIsId + count.ToString("D3", new CultureInfo("de-DE"));
                SingleIntersection newIs = new SingleIntersection
                {
                    CRC = string.Empty,
                    Id = isid,

                    IdEffect = effect.Id,
                    EffectNameRef = effect.Name,

                    IdCause = newcauseId,
                    CauseNameRef = string.Empty,

                    IntersectionValue = string.Empty,
                    Description = string.Empty,

                    ViewOrder = count - 1,
                    IsChanged = false,
                    IsVerified = false
                };
                // A valid CRC is stored on each new cell so later CheckIntersection calls pass.
                newIs.CRC = IntegrityChecker.GetCrcFromString(newIs.ToString());

                newRowIs.CurrentIntersectionList.Add(newIs);
            }
            // wird am Ende ganz unten angehängt
            this.intersections.Add(newRowIs);

            // The event is raised before IsChanged and IsAllVerified change, so handlers see the
            // old flag values.
            if (this.CauseAdded != null)
            {
                this.CauseAdded(this, new CauseAddedEventArgs(newCause, newRowIs));
            }

            this.IsChanged = true;
            // A new, unverified cause means the chart cannot be fully verified.
            this.IsAllVerified = false;
        }
        /// <summary>
        /// Inserts a new cause into the cecchart on a position.
        /// </summary>
        /// <param name="position">Integer value on which position to insert.</param>
        public void InsertNewCause(int position)
        {
            // Unlike AddNewCause, this does not check initialization and does not add the new
            // cause to shown groups.
            string newcauseId = this.GetNewCauseId().ToString();
            int cvieworder = position;

            // lege cause an
            Cause newCause = new Cause(newcauseId, cvieworder);
            newCause.IsNew = true;
            newCause.Varlist[0].Datatype = string.Empty;
            newCause.CRC = IntegrityChecker.GetCrcFromString(newCause.ToString());
            // position must lie between 0 and the cause count; List.Insert throws
            // ArgumentOutOfRangeException otherwise. The new id still comes from the highest
            // existing id, not from the position.
            this.causes.Insert(position, newCause);

            // lege iecvar an falls nötig
            this.AddNewCeObjectToIecVarList(newCause, true);

            // lege rowintersettion an
            string newRowIsId = this.GetNewRowIsId();
            // The new row takes the same position so rows and causes stay aligned by index.
            RowIntersection newRowIs = new RowIntersection(string.Empty, newRowIsId, newcauseId, string.Empty, cvieworder, null);
            
            // jede vorhandene effectdefinition aus effectlist wird für den neuen cause angelegt
            int count = 0;
            foreach (Effect effect in this.effects)
            {
                count++;
                string isid = newRowIsId + count.ToString("D3", new CultureInfo("de-DE"));
                SingleIntersection newIs = new SingleIntersection
                {
                    CRC = string.Empty,
                    Id = isid,

                    IdEffect = effect.Id,
                    EffectNameRef = effect.Name,

                    IdCause = newcauseId,
                    CauseNameRef = string.Empty,

                    IntersectionValue = string.Empty,
                    Description = string.Empty,

                    ViewOrder = count - 1,
                    IsChanged = false,
                    IsVerified = false
                };
                newIs.CRC = IntegrityChecker.GetCrcFromString(newIs.ToString());

                newRowIs.CurrentIntersectionList.Add(newIs);
            }
            this.intersections.Insert(position, newRowIs);

            // Rows and causes must stay one-to-one after the insert. A mismatch throws after both
            // lists were already changed.
            if (this.intersections.Count != this.causes.Count)
            {
                throw new Exception("Wrong data! Different count of intersections and causes...");
            }

            // Renumbers everything after the insert. Example: inserting at 1 into [c001, c002]
            // gives [c001, c003, c002] with view orders 0, 1, 2. Each cause's CRC is checked
            // before its Vieworder is rewritten and recomputed after.
            for (int i = 0; i < this.intersections.Count; i++)
            {
                this.intersections[i].Vieworder = i;

                if (IntegrityChecker.CheckCeObject((this.causes[i] as CEObject)) == false)
                {
                    throw new WrongCrcException("cause", this.causes[i].Id);
                }
                this.causes[i].Vieworder = i;
                this.causes[i].CRC = IntegrityChecker.GetCrcFromString(this.causes[i].ToString());
            }

            if (this.CauseInserted != null)
            {
                this.CauseInserted(this, new CauseInsertedEventArgs(newCause));
            }

            this.IsChanged = true;
            this.IsAllVerified = false;
        }
        /// <summary>
        /// Inserts a cause a position given by effects cause.
        /// </summary>
        /// <param name="currCause">The cause to insert.</param>
        /// <param name="currRowIs">The intersectionrow to insert.</param>
        /// <param name="isCopy">Insertion is a copy of cause.</param>
        public void InsertCause(ICEObject currCause, IRowIntersection currRowIs, bool isCopy)
        {
            // The row must belong to the cause being inserted.
            if (currCause.Id != currRowIs.IdCause)
            {
                throw new Exception("Invalid insert! Different Id!");
            }
            // Re-inserting a cause the list already contains is refused unless a copy is
            // requested. Contains uses the list's equality comparison for the element type.
            if (this.causes.Contains(currCause) && !isCopy)
            {
                throw new Exception("Invalid insert! Cause allready exist!");
            }

            // For a copy, the caller's cause and row objects get fresh cause and row ids. Every
            // cell is retargeted to effects by index with its value and description cleared, so a
            // copied cause starts with an empty row.
            if (isCopy)
            {
                string newcauseId = this.GetNewCauseId().ToString();
                currCause.Id = newcauseId;
                string newRowIsId = this.GetNewRowIsId();
                currRowIs.Id = newRowIsId;
                currRowIs.CauseNameRef = currCause.Name;
                currRowIs.IdCause = newcauseId;
                currRowIs.CRC = string.Empty;

                // Indexes the passed row's cells by effect index, so the row must hold at least
                // one cell per effect.
                for (int i = 0; i < this.effects.Count; i++)
                {
                    // Cell id example: new row "i012" and the second effect give "i012002".
                    string isid = newRowIsId + (i + 1).ToString("D3", new CultureInfo("de-DE"));
                    currRowIs.CurrentIntersectionList[i].Id = isid;
                    currRowIs.CurrentIntersectionList[i].IdEffect = this.effects[i].Id;
                    currRowIs.CurrentIntersectionList[i].EffectNameRef = this.effects[i].Name;
                    currRowIs.CurrentIntersectionList[i].IdCause = newcauseId;
                    currRowIs.CurrentIntersectionList[i].CauseNameRef = currCause.Name;
                    currRowIs.CurrentIntersectionList[i].ViewOrder = i;
                    currRowIs.CurrentIntersectionList[i].IntersectionValue = string.Empty;
                    currRowIs.CurrentIntersectionList[i].Description = string.Empty;
                    currRowIs.CurrentIntersectionList[i].IsChanged = false;
                    currRowIs.CurrentIntersectionList[i].IsVerified = false;
                    currRowIs.CurrentIntersectionList[i].CRC = IntegrityChecker.GetCrcFromString(currRowIs.CurrentIntersectionList[i].ToString());
                }
            }

            // The insert position is the passed cause's Vieworder. It must lie within 0 and the
            // current count for List.Insert.
            int cvieworder = currCause.Vieworder;

            // A clone is stored, so the caller's object stays separate from the repository's copy.
            ICEObject newcause = (currCause.Clone()) as Cause;
            // The CRC is computed from the passed cause's text rather than from the clone.
            newcause.CRC = IntegrityChecker.GetCrcFromString(currCause.ToString());
            this.causes.Insert(cvieworder, newcause);

            this.AddNewCeObjectToIecVarList(newcause as Cause, true);

            // With a filter active, a row passed in that lacks cells is rebuilt with one empty
            // cell per effect so the stored row matches the full, unfiltered effect list.
            if (this.IsFilter && currRowIs.CurrentIntersectionList.Count < this.effects.Count)  // die rowintersection hat einer Liste ohne Filter zu folgen
            {
                // The rebuilt row gets a new row id, and any cell values the passed row carried
                // are discarded in favour of empty cells.
                string newRowIsId = this.GetNewRowIsId();
                currRowIs.Id = newRowIsId;
                currRowIs.CauseNameRef = newcause.Name;
                currRowIs.IdCause = newcause.Id;
                currRowIs.CRC = string.Empty;
                currRowIs.CurrentIntersectionList = new List<ISingleIntersection>();
                for (int i = 0; i < this.effects.Count; ++i)
                {
                    string isid = newRowIsId + (i + 1).ToString("D3", new CultureInfo("de-DE"));
                    SingleIntersection newIs = new SingleIntersection
                    {
                        Id = isid,
                        IdEffect = this.effects[i].Id,
                        EffectNameRef = this.effects[i].Name,
                        IdCause = newcause.Id,
                        CauseNameRef = newcause.Name,
                        ViewOrder = i,
                        IntersectionValue = string.Empty,
                        Description = string.Empty,
                        IsChanged = false,
                        IsVerified = false
                    };
                    newIs.CRC = IntegrityChecker.GetCrcFromString(newIs.ToString());
                    currRowIs.CurrentIntersectionList.Add(newIs);
                }
            }

            // A clone of the row goes in at the same index as the cause, so intersections[i] pairs
            // with causes[i] again.
            this.intersections.Insert(cvieworder, (currRowIs.Clone()) as RowIntersection);

            if (this.intersections.Count != this.causes.Count)
            {
                throw new Exception("Exception during InsertCause! Different count of intersections and causes!");
            }

            // Renumbers rows and causes to their list index, with the same check-then-recompute
            // order for cause CRCs as InsertNewCause.
            for (int i = 0; i < this.intersections.Count; i++)
            {
                this.intersections[i].Vieworder = i;

                if (IntegrityChecker.CheckCeObject((this.causes[i] as CEObject)) == false)
                {
                    throw new WrongCrcException("cause", this.causes[i].Id);
                }
                this.causes[i].Vieworder = i;
                this.causes[i].CRC = IntegrityChecker.GetCrcFromString(this.causes[i].ToString());
            }

            if (this.CauseInserted != null)
            {
                // The event carries the caller's object, not the stored clone.
                this.CauseInserted(this, new CauseInsertedEventArgs(currCause));
            }

            this.IsChanged = true;
            this.IsAllVerified = false;
        }
        /// <summary>
        /// Deletes the cause on given viewOrder position from repository.
        /// </summary>
        /// <param name="vieworder">Integer value of vieworder.</param>
        public void DeleteCause(int vieworder)
        {
            // Rejects indexes past the end of either list. A negative index is not caught here and
            // fails in the list indexer below.
            if (this.intersections.Count <= vieworder || this.causes.Count <= vieworder)
            {
                throw new Exception("Excepition occurred in DeleteCause()! Wrong ViewOrder!");
            }
            // The row and cause at the index must belong together before either is removed.
            if (this.intersections[vieworder].IdCause != this.causes[vieworder].Id)
            {
                throw new Exception("Excepition occurred in DeleteCause()! Different Id!");
            }

            // erstmal die variablen rausschmeißen, dann raus mit dem Rest
            this.DeleteVarRefsFromVarList(this.causes[vieworder].Id, false);

            // Row and cause are removed at the same index, keeping the pairing. References to the
            // cause in groups are left as they are; DeleteCauseInGroups removes them separately.
            this.intersections.RemoveAt(vieworder);
            this.causes.RemoveAt(vieworder);
            this.IsChanged = true;

            // Counts must still match after removal. A mismatch throws after both lists were
            // already changed.
            if (this.intersections.Count != this.causes.Count)
            {
                throw new Exception("Excepition occurred in DeleteCause()! Different Count of intersections and causes!");
            }

            // Causes after the removed one shift down. Their Vieworder and CRC are rewritten to
            // the new index.
            for (int i = 0; i < this.intersections.Count; i++)
            {
                this.intersections[i].Vieworder = i;

                if (IntegrityChecker.CheckCeObject((this.causes[i] as CEObject)) == false)
                {
                    throw new WrongCrcException("cause", this.causes[i].Id);
                }
                this.causes[i].Vieworder = i;
                this.causes[i].CRC = IntegrityChecker.GetCrcFromString(this.causes[i].ToString());
            }

            if (this.CauseDeleted != null)
            {
                // The event reports the index the cause had before removal.
                this.CauseDeleted(this, new CauseDeletedEventArgs(vieworder));
            }

            // Removing the last unverified cause can make the whole chart count as verified.
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Saves the cause in repository.
        /// </summary>
        /// <param name="currentCause">Instanciated Current Ce object.</param>
        public void SaveCause(ICEObject currentCause)
        {
             // A normal edit: the saved cause is marked changed and unverified.
             this.SaveCause(currentCause, false);
        }
        /// <summary>
        /// Saves the cause in repository (wird für undo/redo gebraucht).
        /// </summary>
        /// <param name="currentCause">Instanciated Current Ce object.</param>
        /// <param name="isUndoRedo">Bool isUndoRedo</param>
        public void SaveCause(ICEObject currentCause, bool isUndoRedo)
        {
            // Copies the edited fields of currentCause onto the stored cause with the same id,
            // replaces its variables with clones, updates the IEC variables, and renames the cause
            // in its row. CauseSaved carries both the old and new state.
            Cause oldsaveCause = null;
            Cause saveCause = null;

            foreach (Cause cause in this.causes)
            {
                if (cause.Id == currentCause.Id)
                {
                    if (IntegrityChecker.CheckCeObject((cause as CEObject)) == false)
                    {
                        throw new WrongCrcException("cause", cause.Id);
                    }

                    // Snapshot taken after the CRC check and before any field changes, for the
                    // event's old value.
                    oldsaveCause = new Cause(cause);
                    
                    // Runs before Name is copied. It renames the cause's own IEC variable, found
                    // by the first reference's SourceId, to the new name and changes the last
                    // segment of its OPC path.
                    this.AddNewCeObjectToIecVarList(currentCause as Cause, false);

                    #region Link the cause with the causelist
                    cause.Name = currentCause.Name;
                    cause.Description = currentCause.Description;
                    cause.Function = currentCause.Function;
                    cause.TimeFunction = currentCause.TimeFunction;
                    cause.Timing = currentCause.Timing;
                    // The Vieworder comes from the caller and is used below to find the cause's
                    // row, so it must match the cause's position in the list.
                    cause.Vieworder = currentCause.Vieworder;

                    cause.SynchroFunctionTime = currentCause.SynchroFunctionTime;
                    cause.SynchroTimeFunctionTime = currentCause.SynchroTimeFunctionTime;

                    // Undo/redo restores the flags the earlier state had. A normal edit always
                    // marks the cause changed and unverified.
                    if (isUndoRedo)
                    {
                        cause.IsVerified = currentCause.IsVerified;
                        cause.IsChanged = currentCause.IsChanged;
                    }
                    else
                    {
                        cause.IsChanged = true;
                        cause.IsVerified = false;
                    }
                    
                    cause.IsNew = false;

                    // Variables are replaced by clones so later changes to the caller's objects
                    // cannot reach the stored cause.
                    cause.Varlist.Clear();
                    foreach (Variable var in currentCause.Varlist)
                    {
                        cause.Varlist.Add(var.Clone() as Variable); // mit Datenentkopplung!
                    }
                    this.AddNewVarToIecVarList(currentCause.Id, currentCause.Varlist, true);

                    // The CRC covers the new fields and variables, and is computed before the
                    // snapshot so the event's new state carries it.
                    cause.CRC = IntegrityChecker.GetCrcFromString(cause.ToString());

                    saveCause = new Cause(cause);
                    #endregion

                    #region Link the matching rowintersection
                    // The row at the cause's view order must belong to this cause. Otherwise this
                    // throws after the cause was already changed.
                    if (this.intersections[cause.Vieworder].IdCause == cause.Id)
                    {
                        // The new name is propagated to the row and to every cell's CauseNameRef.
                        // The intersection methods compare that name with the cause and throw when
                        // they differ.
                        this.intersections[cause.Vieworder].CauseNameRef = currentCause.Name;
                        foreach (SingleIntersection si in this.intersections[cause.Vieworder].CurrentIntersectionList)
                        {
                            if (IntegrityChecker.CheckIntersection((si as SingleIntersection)) == false)
                            {
                                throw new WrongCrcException("intersection", si.Id);
                            }
                            // Each cell's old CRC is checked before the name changes, then
                            // recomputed.
                            si.CauseNameRef = currentCause.Name;
                            si.CRC = IntegrityChecker.GetCrcFromString(si.ToString());
                        }
                    }
                    else
                    {
                        throw new Exception("Excepition occurred in SaveCause()! Different Id!");
                    }
                    #endregion

                    // Ids are expected to be unique, so the search stops at the first match.
                    break;
                }
            }

            if (saveCause != null)
            {
                if (this.CauseSaved != null)
                {
                    this.CauseSaved(this, new CauseSavedEventArgs(saveCause, oldsaveCause, isUndoRedo));
                }
            }
            else
            {
                // An id not in the list throws rather than saving nothing.
                throw new Exception("Excepition occurred in SaveCause()! No Cause to save!");
            }

            // An unverified save makes the chart changed and not fully verified. An undo that
            // restores a verified state leaves these flags to CheckIfAllVerified below.
            if (saveCause.IsVerified == false)
            {
                this.IsChanged = true;
                this.IsAllVerified = false;
            }
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Verifies the cause in repository.
        /// </summary>
        /// <param name="currcause">Instanciated Current Ce object.</param>
        /// <returns>true if success, else false.</returns>
        public bool VerifyCause(ICEObject currcause)
        {
            // Finds the cause by id, sets it verified and not changed, recomputes its CRC and
            // raises CauseVerified. An unknown id returns false without throwing.
            bool vSuccess = false;

            foreach (Cause cause in this.causes)
            {
                if (cause.Id == currcause.Id)
                {
                    if (IntegrityChecker.CheckCeObject((cause as CEObject)) == false)
                    {
                        throw new WrongCrcException("cause", cause.Id);
                    }
                    cause.IsVerified = true;
                    cause.IsChanged = false;
                    cause.IsNew = false;
                    cause.CRC = IntegrityChecker.GetCrcFromString(cause.ToString());
                    vSuccess = true;
                    // Verification state is part of the saved chart, so a verify counts as a
                    // change.
                    this.IsChanged = true;
                    break;
                }
            }

            if (vSuccess)
            {
                if (this.CauseVerified != null)
                {
                    // The event carries no data; handlers must read the repository to see what
                    // changed.
                    this.CauseVerified(this, new CauseVerifiedEventArgs());
                }
            }
            this.CheckIfAllVerified();

            return vSuccess;
        }
        /// <summary>
        /// Reverse of VerifyCause: the matching cause becomes unverified and changed, its CRC is
        /// recomputed and the same CauseVerified event is raised. An unknown id changes nothing.
        /// </summary>
        public void UnVerifyCause(ICEObject currcause)
        {
            bool vSuccess = false;

            foreach (Cause cause in this.causes)
            {
                if (cause.Id == currcause.Id)
                {
                    if (IntegrityChecker.CheckCeObject((cause as CEObject)) == false)
                    {
                        throw new WrongCrcException("cause", cause.Id);
                    }
                    cause.IsVerified = false;
                    cause.IsChanged = true;
                    cause.IsNew = false;
                    cause.CRC = IntegrityChecker.GetCrcFromString(cause.ToString());
                    vSuccess = true;
                    this.IsChanged = true;
                    break;
                }
            }

            if (vSuccess)
            {
                if (this.CauseVerified != null)
                {
                    this.CauseVerified(this, new CauseVerifiedEventArgs());
                }
            }
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Verifies the intersection in repository.
        /// </summary>
        /// <param name="currentIntersection">Instanciated Current Ce intersection.</param>
        /// <returns>true if success, else false.</returns>
        public bool VerifyIntersection(ISingleIntersection currentIntersection)
        {
            // Marks the cell with the given id verified after checking that its cause and effect
            // exist, that their names match the names stored in the cell, and that its CRC
            // matches. IntersectionVerified carries a clone of the result.
            bool vSuccess = false;
            SingleIntersection origSis = null;

            foreach (RowIntersection ri in this.intersections)
            {
                foreach (SingleIntersection sis in ri.CurrentIntersectionList)
                {
                    if (currentIntersection.Id == sis.Id)
                    {
                        // A cell whose stored cause name no longer matches the cause throws
                        // WrongCrcException with "wrong intersection ids", even though the CRC
                        // itself may be fine.
                        Cause cause = this.causes.Find(c => c.Id.Equals(sis.IdCause)) as Cause;
                        if (cause == null || cause.Name != sis.CauseNameRef)
                        {
                            throw new WrongCrcException("wrong intersection ids", sis.Id);
                        }
                        Effect effect = this.effects.Find(e => e.Id.Equals(sis.IdEffect)) as Effect;
                        if (effect == null || effect.Name != sis.EffectNameRef)
                        {
                            throw new WrongCrcException("wrong intersection ids", sis.Id);
                        }
                        
                        // The cell's own CRC is checked after the id and name checks.
                        if (IntegrityChecker.CheckIntersection((sis as SingleIntersection)) == false)
                        {
                            throw new WrongCrcException("intersection", sis.Id);
                        }
                        
                        sis.IsVerified = true;
                        sis.IsChanged = false;
                        sis.CRC = IntegrityChecker.GetCrcFromString(sis.ToString());

                        // The event receives a clone, so handlers cannot change the stored cell
                        // through it.
                        origSis = sis.Clone() as SingleIntersection;

                        vSuccess = true;
                        this.IsChanged = true;
                        
                        // The break leaves only the cell loop. The remaining rows are still
                        // searched, so every cell with this id is handled.
                        break;
                    }
                }
            }

            if (vSuccess)
            {
                if (this.IntersectionVerified != null)
                {
                    this.IntersectionVerified(this, new IntersectionVerifiedEventArgs(origSis));
                }
            }
            this.CheckIfAllVerified();

            return vSuccess;
        }
        /// <summary>
        /// Unverifies the intersection in repository.
        /// </summary>
        /// <param name="currentIntersection">Instanciated Current Ce intersection.</param>
        public void UnVerifyIntersection(ISingleIntersection currentIntersection)
        {
            // Mirror of VerifyIntersection: after the same id, name and CRC checks the cell
            // becomes unverified and changed. The same IntersectionVerified event is raised, and
            // nothing is returned.
            bool vSuccess = false;
            SingleIntersection origSis = null;

            foreach (RowIntersection ri in this.intersections)
            {
                foreach (SingleIntersection sis in ri.CurrentIntersectionList)
                {
                    if (currentIntersection.Id == sis.Id)
                    {
                        Cause cause = this.causes.Find(c => c.Id.Equals(sis.IdCause)) as Cause;
                        if (cause == null || cause.Name != sis.CauseNameRef)
                        {
                            throw new WrongCrcException("wrong intersection ids", sis.Id);
                        }
                        Effect effect = this.effects.Find(e => e.Id.Equals(sis.IdEffect)) as Effect;
                        if (effect == null || effect.Name != sis.EffectNameRef)
                        {
                            throw new WrongCrcException("wrong intersection ids", sis.Id);
                        }
                        
                        if (IntegrityChecker.CheckIntersection((sis as SingleIntersection)) == false)
                        {
                            throw new WrongCrcException("intersection", sis.Id);
                        }
                        
                        sis.IsVerified = false;
                        sis.IsChanged = true;
                        sis.CRC = IntegrityChecker.GetCrcFromString(sis.ToString());

                        origSis = sis.Clone() as SingleIntersection;

                        vSuccess = true;
                        this.IsChanged = true;

                        break;
                    }
                }
            }

            if (vSuccess)
            {
                if (this.IntersectionVerified != null)
                {
                    this.IntersectionVerified(this, new IntersectionVerifiedEventArgs(origSis));
                }
            }
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Saves the intersection in repository.
        /// </summary>
        /// <param name="currentIntersection">SingleIntersection.</param>
        public void SaveIntersection(ISingleIntersection currentIntersection)
        { 
            this.SaveIntersection(currentIntersection, false);
        }
        /// <summary>
        /// Saves the intersection in repository (wird für undo/redo gebraucht).
        /// </summary>
        /// <param name="currentIntersection">SingleIntersection.</param>
        /// <param name="isUndoRedo">bool isUndoRedo</param>
        public void SaveIntersection(ISingleIntersection currentIntersection, bool isUndoRedo)
        {
            // Finds the cell by id, checks its links and CRC, copies the description and value
            // from the caller and raises IntersectionSaved with the new and old state.
            SingleIntersection saveIs = null;
            SingleIntersection origIs = null;

            foreach (RowIntersection ri in this.intersections)
            {
                foreach (SingleIntersection sis in ri.CurrentIntersectionList)
                {
                    if (currentIntersection.Id == sis.Id)
                    {
                        Cause cause = this.causes.Find(c => c.Id.Equals(sis.IdCause)) as Cause;
                        if (cause == null || cause.Name != sis.CauseNameRef)
                        {
                            throw new WrongCrcException("wrong intersection ids", sis.Id);
                        }
                        Effect effect = this.effects.Find(e => e.Id.Equals(sis.IdEffect)) as Effect;
                        if (effect == null || effect.Name != sis.EffectNameRef)
                        {
                            throw new WrongCrcException("wrong intersection ids", sis.Id);
                        }

                        if (IntegrityChecker.CheckIntersection((sis as SingleIntersection)) == false)
                        {
                            throw new WrongCrcException("intersection", sis.Id);
                        }

                        // Clone of the cell before editing, used as the event's old value for
                        // undo.
                        origIs = sis.Clone() as SingleIntersection;

                        #region Link the intersection with the rowlist
                        sis.Description = currentIntersection.Description;

                        // Choosing the configured null string as a value stores an empty value.
                        // Example: with CeNULLString "[null]", saving "[null]" clears the cell.
                        // This line needs AllMatrixConfigEntries and its static constants to be
                        // set.
                        if (currentIntersection.IntersectionValue == this.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString)
                        {
                            sis.IntersectionValue = string.Empty;
                        }
                        else
                        {
                            sis.IntersectionValue = currentIntersection.IntersectionValue;
                        }
                        
                        // Undo/redo restores the earlier flags. A normal save marks the cell
                        // changed and unverified.
                        if (isUndoRedo)
                        {
                            sis.IsVerified = currentIntersection.IsVerified;
                            sis.IsChanged = currentIntersection.IsChanged;
                        }
                        else
                        {
                            sis.IsVerified = false;
                            sis.IsChanged = true;
                        }
                        
                        // CRC recomputed after all fields are set, then a clone is taken for the
                        // event.
                        sis.CRC = IntegrityChecker.GetCrcFromString(sis.ToString());

                        saveIs = sis.Clone() as SingleIntersection;
                        #endregion

                        // Checked after the cell was already changed, so a throw here leaves the
                        // new value stored.
                        if (sis.IdEffect == string.Empty)
                        {
                            throw new Exception("Exception occurred in SaveIntersection()! An Empty EffectId exist!");
                        }

                        break;
                    }
                }
            }

            if (saveIs != null)
            {
                if (this.IntersectionSaved != null)
                {
                    this.IntersectionSaved(this, new IntersectionSavedEventArgs(saveIs, origIs, isUndoRedo));
                }
            }
            else
            {
                // An id found in no row throws.
                throw new Exception("Exception occurred in SaveIntersection()! No data in intersection!");
            }

            // Only an unverified result marks the chart changed. CheckIfAllVerified then treats
            // any cell with IsChanged set as unverified.
            if (saveIs.IsVerified == false)
            {
                this.IsChanged = true;
                this.IsAllVerified = false;
            }
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Adds a new chart effect to repository.
        /// </summary>
        public void AddNewEffect()
        {
            // Adds an effect at the end, creates its own IEC variable, appends one empty cell to
            // every row and raises EffectAdded.
            if (this.isInitialized == false)
            {
                throw new Exception("Exception occurred in AddNewEffect()! Repository must be initialized!");
            }

            // Next effect id after the highest existing suffix, for example e001 and e004 give
            // e005.
            string neweffectId = this.GetNewEffectId().ToString();
            // Appended effects take the next column index, which matches the cell index appended
            // to each row below.
            int evieworder = this.effects.Count;

            // lege freie ressourcen für einen neuen effect an
            Effect newEffect = new Effect(neweffectId, evieworder);
            newEffect.IsNew = true;
            // As in AddNewCause, the first variable's data type is cleared before the CRC is
            // taken.
            newEffect.Varlist[0].Datatype = string.Empty;
            newEffect.CRC = IntegrityChecker.GetCrcFromString(newEffect.ToString());
            this.effects.Add(newEffect);

            this.AddNewCeObjectToIecVarList(newEffect, true);

            // wenn die Effectview gefiltert ist dann will ich ab hier
            // die neuen anschließend normal zu sehen
            if (this.IsFilter)
            {
                // With the filter on, the effect joins every shown group so its column stays
                // visible.
                foreach (Group g in this.groups)
                {
                    if (g.Show)
                    {
                        CeObjectRef cor = new CeObjectRef { IdRef = neweffectId, NameRef = string.Empty, DescriptionRef = string.Empty };
                        g.Effectlist.Add(cor);
                    }
                }
            }

            // Every row gets a new last cell, keeping cell j aligned with effects[j].
            foreach (RowIntersection newRowIs in this.intersections)
            {
                // Cell id is the row id plus one above the highest cell suffix found for that
                // row's cause. Example: row "i002" with cells i002001 to i002003 gets "i002004".
                string newIsId = newRowIs.Id + this.GetLastIntersectionEffectId(newRowIs.IdCause);

                SingleIntersection newIs = new SingleIntersection
                {
                    CRC = string.Empty,
                    Id = newIsId,

                    IdEffect = neweffectId,
                    EffectNameRef = string.Empty,

                    IdCause = newRowIs.IdCause,
                    CauseNameRef = newRowIs.CauseNameRef,

                    IntersectionValue = string.Empty,
                    Description = string.Empty,

                    ViewOrder = newRowIs.CurrentIntersectionList.Count,
                    IsChanged = false,
                    IsVerified = false
                };
                // The cell's EffectNameRef is empty, matching the new effect's name as
                // constructed.
                newIs.CRC = IntegrityChecker.GetCrcFromString(newIs.ToString());
                newRowIs.CurrentIntersectionList.Add(newIs);

                if (neweffectId == string.Empty)
                {
                    throw new Exception("Exception occurred in AddNewEffect()! Empty Effect ID!");
                }
            }

            // Raised before IsChanged and IsAllVerified are updated.
            if (this.EffectAdded != null)
            {
                this.EffectAdded(this, new EffectAddedEventArgs(newEffect));
            }

            this.IsChanged = true;
            this.IsAllVerified = false;
        }
        /// <summary>
        /// Removes the chart effect from repository on given position.
        /// </summary>
        /// <param name="vieworder">Integer vieworder</param>
        public void DeleteEffect(int vieworder)
        {
            // Removes cell vieworder from every row, then the effect's variable references and the
            // effect itself, renumbering cells and effects. There is no bounds check; an index
            // past the end throws from the list indexer.
            foreach (RowIntersection rs in this.intersections)
            {
                // Checked row by row, so a mismatch in a later row throws after earlier rows have
                // already lost their cell.
                if (rs.CurrentIntersectionList[vieworder].IdEffect != this.effects[vieworder].Id)
                {
                    throw new Exception("Exception occurred in DeleteEffect()! Diffent Id!");
                }

                rs.CurrentIntersectionList.RemoveAt(vieworder);

                // Remaining cells shift down. Each CRC is checked before ViewOrder is rewritten
                // and recomputed after.
                for (int i = 0; i < rs.CurrentIntersectionList.Count; i++)
                {
                    if (IntegrityChecker.CheckIntersection((rs.CurrentIntersectionList[i] as SingleIntersection)) == false)
                    {
                        throw new WrongCrcException("intersection", rs.CurrentIntersectionList[i].Id);
                    }
                    rs.CurrentIntersectionList[i].ViewOrder = i;
                    rs.CurrentIntersectionList[i].CRC = IntegrityChecker.GetCrcFromString(rs.CurrentIntersectionList[i].ToString());
                }
            }

            // Variable references are removed while the effect is still in the list, since its id
            // is read from there.
            this.DeleteVarRefsFromVarList(this.effects[vieworder].Id, false);

            // References to the effect in groups remain; DeleteEffectInGroups removes them
            // separately.
            this.effects.RemoveAt(vieworder);

            // Effects after the removed column get their Vieworder and CRC rewritten to the new
            // index.
            for (int i = 0; i < this.effects.Count; i++)
            {
                if (IntegrityChecker.CheckCeObject((this.effects[i] as CEObject)) == false)
                {
                    throw new WrongCrcException("effect", this.effects[i].Id);
                }
                this.effects[i].Vieworder = i;
                this.effects[i].CRC = IntegrityChecker.GetCrcFromString(this.effects[i].ToString());
            }

            if (this.EffectDeleted != null)
            {
                // The event reports the column index the effect had before removal.
                this.EffectDeleted(this, new EffectDeletedEventArgs(vieworder));
            }

            this.IsChanged = true;
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Inserts a new chart effect in repository at a given position.
        /// </summary>
        /// <param name="position">Integer vieworder</param>
        public void InsertNewEffect(int position)
        {
            // Like AddNewEffect but at a given column. There is no initialization check and shown
            // groups are not extended.
            string neweffectId = this.GetNewEffectId().ToString();
            int evieworder = position;

            Effect newEffect = new Effect(neweffectId, evieworder);
            newEffect.IsNew = true;
            newEffect.Varlist[0].Datatype = string.Empty;
            newEffect.CRC = IntegrityChecker.GetCrcFromString(newEffect.ToString());
            // position must be between 0 and the effect count for List.Insert.
            this.effects.Insert(position, newEffect);

            this.AddNewCeObjectToIecVarList(newEffect, true);

            // Each row gets a new cell at the same position. The ViewOrder given here is
            // provisional and is rewritten in the renumbering loop below.
            foreach (RowIntersection newRowIs in this.intersections)
            {
                // The cell id suffix is one above the highest in the row, independent of the
                // column it is inserted at.
                string newIsId = newRowIs.Id + this.GetLastIntersectionEffectId(newRowIs.IdCause);
         
                SingleIntersection newIs = new SingleIntersection
                {
                    CRC = string.Empty,
                    Id = newIsId,

                    IdEffect = neweffectId,
                    EffectNameRef = string.Empty,

                    IdCause = newRowIs.IdCause,
                    CauseNameRef = newRowIs.CauseNameRef,

                    IntersectionValue = string.Empty,
                    Description = string.Empty,

                    ViewOrder = newRowIs.CurrentIntersectionList.Count,
                    IsChanged = false,
                    IsVerified = false
                };
                newIs.CRC = IntegrityChecker.GetCrcFromString(newIs.ToString());
                newRowIs.CurrentIntersectionList.Insert(position, newIs);

                if (newEffect.Id == string.Empty)
                {
                    throw new Exception("Exception occurred in InsertNewEffect()! Empty Effect ID!");
                }
            }

            // Only the first row is compared with the effect count. All rows receive one cell each
            // in the loop above.
            if (this.intersections.Count > 0)
            {
                if (this.effects.Count != this.intersections[0].CurrentIntersectionList.Count)
                {
                    throw new Exception("Exception occurred in InsertNewEffect()! Different count in intersections and effects!");
                }
            }

            // Effects are renumbered to their new indexes, each CRC checked first and then
            // recomputed.
            for (int i = 0; i < this.effects.Count; i++)
            {
                if (IntegrityChecker.CheckCeObject((this.effects[i] as CEObject)) == false)
                {
                    throw new WrongCrcException("effect", this.effects[i].Id);
                }
                this.effects[i].Vieworder = i;
                this.effects[i].CRC = IntegrityChecker.GetCrcFromString(this.effects[i].ToString());
            }

            // Cell ViewOrders are renumbered the same way in every row, which corrects the
            // provisional values set above.
            foreach (RowIntersection rs in this.intersections)
            {
                for (int i = 0; i < rs.CurrentIntersectionList.Count; i++)
                {
                    if (IntegrityChecker.CheckIntersection((rs.CurrentIntersectionList[i] as SingleIntersection)) == false)
                    {
                        throw new WrongCrcException("intersection", rs.CurrentIntersectionList[i].Id);
                    }
                    rs.CurrentIntersectionList[i].ViewOrder = i;
                    rs.CurrentIntersectionList[i].CRC = IntegrityChecker.GetCrcFromString(rs.CurrentIntersectionList[i].ToString());
                }
            }

            if (this.EffectInserted != null)
            {
                this.EffectInserted(this, new EffectInsertedEventArgs(newEffect));
            }

            this.IsChanged = true;
            this.IsAllVerified = false;
        }
        /// <summary>
        /// Inserts a effect on a position.
        /// </summary>
        /// <param name="currentEffect">CeObject to insert.</param>
        /// <param name="effIntersecs">IntersectionList of this effect to insert.</param>
        /// <param name="isNew">true if new else false</param>
        /// <param name="isCopy">Insertion is a copy of effect.</param>
        public void InsertEffect(ICEObject currentEffect, List<ISingleIntersection> effIntersecs, bool isNew, bool isCopy)
        {
            // The column comes from the passed effect's Vieworder, which must be within 0 and the
            // current count.
            int evieworder = currentEffect.Vieworder;

            // For a copy, the caller's effect object gets the new id before being cloned, so the
            // stored clone and the event both carry it.
            if (isCopy)
            {
                currentEffect.Id = this.GetNewEffectId();
            }

            // A clone is stored and its CRC computed from the passed object's text.
            ICEObject neweffect = (currentEffect.Clone()) as Effect;
            neweffect.CRC = IntegrityChecker.GetCrcFromString(currentEffect.ToString());
            this.effects.Insert(evieworder, neweffect);

            this.AddNewCeObjectToIecVarList(neweffect as Effect, true);

            int count = 0;
            // Supplied cells are taken in row order: effIntersecs[k] goes into the k-th row, so
            // the list needs at least one entry per row.
            if (isNew == false && effIntersecs != null) // vorhandene effekte, kommt vom Interfaceaufruf
            {
                foreach (RowIntersection newRowIs in this.intersections)
                {
                    // For a copy, each supplied cell is retargeted to its row's cause and the new
                    // effect with a fresh id, and its value, description and flags are cleared.
                    if (isCopy)
                    {
                        string newIsId = newRowIs.Id + this.GetLastIntersectionEffectId(newRowIs.IdCause);
                        effIntersecs[count].Id = newIsId;
                        effIntersecs[count].IdCause = newRowIs.IdCause;
                        effIntersecs[count].CauseNameRef = newRowIs.CauseNameRef;
                        effIntersecs[count].IdEffect = currentEffect.Id;
                        effIntersecs[count].EffectNameRef = currentEffect.Name;
                        effIntersecs[count].IntersectionValue = string.Empty;
                        effIntersecs[count].Description = string.Empty;
                        effIntersecs[count].IsChanged = false;
                        effIntersecs[count].IsVerified = false;
                    }
                    if (effIntersecs[count].IdEffect == string.Empty)
                    {
                        throw new Exception("Exception occurred in InsertEffect()! Empty Effect ID!");
                    }
                    // The supplied cell gets a new CRC, and a clone of it is inserted, so the
                    // caller's cell objects stay separate.
                    effIntersecs[count].CRC = IntegrityChecker.GetCrcFromString(effIntersecs[count].ToString());
                    newRowIs.CurrentIntersectionList.Insert(evieworder, (effIntersecs[count].Clone() as SingleIntersection));
                    count++;
                }
            }
            else // neuer effect
            {
                // Used for a new effect or when no cells are supplied: one empty cell per row, as
                // in InsertNewEffect.
                foreach (RowIntersection newRowIs in this.intersections)
                {
                    string newIsId = newRowIs.Id + this.GetLastIntersectionEffectId(newRowIs.IdCause);

                    SingleIntersection newIs = new SingleIntersection
                    {
                        CRC = string.Empty,
                        Id = newIsId,

                        IdEffect = currentEffect.Id,
                        EffectNameRef = currentEffect.Name,

                        IdCause = newRowIs.IdCause,
                        CauseNameRef = newRowIs.CauseNameRef,

                        IntersectionValue = string.Empty,
                        Description = string.Empty,

                        ViewOrder = newRowIs.CurrentIntersectionList.Count,
                        IsChanged = false,
                        IsVerified = false
                    };
                    if (currentEffect.Id == string.Empty)
                    {
                        throw new Exception("Exception occurred in InsertEffect()! Empty Effect ID!");
                    }
                    newIs.CRC = IntegrityChecker.GetCrcFromString(newIs.ToString());
                    newRowIs.CurrentIntersectionList.Insert(evieworder, newIs);
                }
            }

            // Only the first row is compared with the effect count.
            if (this.intersections.Count > 0)
            {
                if (this.effects.Count != this.intersections[0].CurrentIntersectionList.Count)
                {
                    throw new Exception("Exception occurred in InsertEffect()! Different count of intersections and effects!");
                }
            }

            // Effects and then cells are renumbered to their list index with CRC check before and
            // recompute after.
            for (int i = 0; i < this.effects.Count; i++)
            {
                if (IntegrityChecker.CheckCeObject((this.effects[i] as CEObject)) == false)
                {
                    throw new WrongCrcException("effect", this.effects[i].Id);
                }
                this.effects[i].Vieworder = i;
                this.effects[i].CRC = IntegrityChecker.GetCrcFromString(this.effects[i].ToString());
            }

            foreach (RowIntersection rs in this.intersections)
            {
                for (int i = 0; i < rs.CurrentIntersectionList.Count; i++)
                {
                    if (IntegrityChecker.CheckIntersection((rs.CurrentIntersectionList[i] as SingleIntersection)) == false)
                    {
                        throw new WrongCrcException("intersection", rs.CurrentIntersectionList[i].Id);
                    }
                    rs.CurrentIntersectionList[i].ViewOrder = i;
                    rs.CurrentIntersectionList[i].CRC = IntegrityChecker.GetCrcFromString(rs.CurrentIntersectionList[i].ToString());
                }
            }

            if (this.EffectInserted != null)
            {
                // The event carries the caller's object, which an isCopy insert has already given
                // the new id.
                this.EffectInserted(this, new EffectInsertedEventArgs(currentEffect as Effect));
            }

            this.IsChanged = true;
            this.IsAllVerified = false;
        }
        /// <summary>
        /// Saves the effect in repository.
        /// </summary>
        /// <param name="currentEffect">Instantiated Current effect.</param>
        public void SaveEffect(ICEObject currentEffect)
        {
            this.SaveEffect(currentEffect, false);
        }
        /// <summary>
        /// Saves the effect in repository (wird für undo/redo gebraucht).
        /// </summary>
        /// <param name="currentEffect">Instantiated Current effect.</param>
        /// <param name="isUndoRedo">bool isUndoRedo</param>
        public void SaveEffect(ICEObject currentEffect, bool isUndoRedo)
        {
            // Counterpart of SaveCause for effects: fields and variables are copied onto the
            // stored effect, the IEC variables updated, and the name pushed into the matching cell
            // of every row.
            Effect oldsaveEffect = null;
            Effect saveEffect = null;

            foreach (Effect effect in this.effects)
            {
                if (effect.Id == currentEffect.Id)
                {
                    if (IntegrityChecker.CheckCeObject((effect as CEObject)) == false)
                    {
                        throw new WrongCrcException("effect", effect.Id);
                    }

                    // Snapshot before the edit, for the event's old value.
                    oldsaveEffect = new Effect(effect);

                    // Renames the effect's own IEC variable and the last OPC path segment before
                    // the stored name changes.
                    this.AddNewCeObjectToIecVarList(currentEffect as Effect, false);

                    #region Link the effect with the intLinkEffectList
                    effect.Name = currentEffect.Name;
                    effect.Description = currentEffect.Description;
                    effect.Function = currentEffect.Function;
                    effect.TimeFunction = currentEffect.TimeFunction;
                    effect.Timing = currentEffect.Timing;
                    // The caller's Vieworder is used below as the column index in every row, so it
                    // must match the effect's position.
                    effect.Vieworder = currentEffect.Vieworder;
                    effect.XooM = currentEffect.XooM;

                    // Undo/redo keeps the earlier flags. A normal save marks the effect changed
                    // and unverified.
                    if (isUndoRedo)
                    {
                        effect.IsVerified = currentEffect.IsVerified;
                        effect.IsChanged = currentEffect.IsChanged;
                    }
                    else
                    {
                        effect.IsVerified = false;
                        effect.IsChanged = true;
                    }
                    
                    effect.IsNew = false;

                    // The stored variables are replaced by clones of the caller's variables.
                    effect.Varlist.Clear();
                    foreach (Variable var in currentEffect.Varlist)
                    {
                        effect.Varlist.Add(var.Clone() as Variable); // mit Datenentkopplung!
                    }
                    this.AddNewVarToIecVarList(currentEffect.Id, currentEffect.Varlist, false);

                    saveEffect = new Effect(effect);
                    #endregion

                    #region Link the matching intersections
                    // Every row's cell at the effect's column must belong to this effect. A
                    // mismatch throws after the effect and earlier rows were already updated.
                    foreach (RowIntersection rs in this.intersections)
                    {
                        if (rs.CurrentIntersectionList[effect.Vieworder].IdEffect == effect.Id)
                        {
                            if (IntegrityChecker.CheckIntersection((rs.CurrentIntersectionList[effect.Vieworder] as SingleIntersection)) == false)
                            {
                                throw new WrongCrcException("intersection", rs.CurrentIntersectionList[effect.Vieworder].Id);
                            }
                            // EffectNameRef must match the effect's name, because the intersection
                            // methods compare them.
                            rs.CurrentIntersectionList[effect.Vieworder].EffectNameRef = effect.Name;
                            rs.CurrentIntersectionList[effect.Vieworder].CRC = IntegrityChecker.GetCrcFromString(rs.CurrentIntersectionList[effect.Vieworder].ToString());
                        }
                        else
                        {
                            throw new Exception("Exception occurred in SaveEffect()! Different Id!");
                        }
                    }
                    #endregion
                    // The effect's CRC is recomputed after the rows have been updated.
                    effect.CRC = IntegrityChecker.GetCrcFromString(effect.ToString());
                    break;
                }
            }

            if (saveEffect != null)
            {
                if (this.EffectSaved != null)
                {
                    this.EffectSaved(this, new EffectSavedEventArgs(saveEffect, oldsaveEffect, isUndoRedo));
                }
            }
            else
            {
                throw new Exception("Exception occurred in SaveEffect()! No effect to save!");
            }

            // Only an unverified save marks the chart changed; CheckIfAllVerified settles
            // IsAllVerified either way.
            if (saveEffect.IsVerified == false)
            {
                this.IsChanged = true;
                this.IsAllVerified = false;
            }
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Verifies the effect in repository.
        /// </summary>
        /// <param name="curreffect">Instanciated Current Ce object (effect).</param>
        /// <returns>true if success, else false.</returns>
        public bool VerifyEffect(ICEObject curreffect)
        {
            // Same steps as VerifyCause for the effect list: flags set, CRC recomputed,
            // EffectVerified raised, false for an unknown id.
            bool vSuccess = false;

            foreach (Effect effect in this.effects)
            {
                if (effect.Id == curreffect.Id)
                {
                    if (IntegrityChecker.CheckCeObject((effect as CEObject)) == false)
                    {
                        throw new WrongCrcException("effect", effect.Id);
                    }
                    effect.IsVerified = true;
                    effect.IsChanged = false;
                    effect.IsNew = false;
                    vSuccess = true;
                    this.IsChanged = true;
                    effect.CRC = IntegrityChecker.GetCrcFromString(effect.ToString());
                    break;
                }
            }

            if (vSuccess)
            {
                if (this.EffectVerified != null)
                {
                    this.EffectVerified(this, new EffectVerifiedEventArgs());
                }
            }

            this.CheckIfAllVerified();

            return vSuccess;
        }
        /// <summary>
        /// Unverifies the effect in repository.
        /// </summary>
        /// <param name="curreffect">Instanciated Current Ce object (effect).</param>
        public void UnVerifyEffect(ICEObject curreffect)
        {
            // Reverse of VerifyEffect, raising the same EffectVerified event. An unknown id
            // changes nothing.
            bool vSuccess = false;

            foreach (Effect effect in this.effects)
            {
                if (effect.Id == curreffect.Id)
                {
                    if (IntegrityChecker.CheckCeObject((effect as CEObject)) == false)
                    {
                        throw new WrongCrcException("effect", effect.Id);
                    }
                    effect.IsVerified = false;
                    effect.IsChanged = true;
                    effect.IsNew = false;
                    vSuccess = true;
                    this.IsChanged = true;
                    effect.CRC = IntegrityChecker.GetCrcFromString(effect.ToString());
                    break;
                }
            }

            if (vSuccess)
            {
                if (this.EffectVerified != null)
                {
                    this.EffectVerified(this, new EffectVerifiedEventArgs());
                }
            }

            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Checks the frameworkvariables and makes confliction test.
        /// </summary>
        private void CheckVariables()
        {
            // Merges the imported framework variables into iecVariables and marks conflicts.
            // Conflicting variables have every cause/effect variable that refers to them reset to
            // the null string. Without imported framework variables nothing happens.
            if (VariableImporter.FrameVars == null)
            {
                return;
            }

            // Copies the list, but the framework variable objects are shared with
            // VariableImporter.FrameVars, so changes to them below are visible there.
            List<IFrameworkVariable> frameVars = new List<IFrameworkVariable>(VariableImporter.FrameVars);
            // Konfliktprüfung mit Frameworkvars
            bool confl = false;

            // Fallback null string when no configuration is loaded. Used for the placeholder
            // variable, empty scopes and the reset variables.
            string ceNULLstr = "[null]";
            if (this.AllMatrixConfigEntries != null)
            {
                if (this.AllMatrixConfigEntries.ConfigStaticConstants != null)
                {
                    ceNULLstr = this.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString;
                }
            }

            // Same placeholder as GetIecVariables, so an empty list always gets one entry before
            // merging.
            if (this.iecVariables.Count == 0)
            {
                IecVariable nullVar = new IecVariable
                {
                    Id = ConfigImporter.StaticNullIecVariableId,
                    CecName = ceNULLstr,
                    IecName = string.Empty,

                    DataType = ceNULLstr,
                    IsBooleanDataType = false,

                    FetchIecName = string.Empty,
                    OpcPathName = string.Empty,

                    Scope = string.Empty,
                    Description = string.Empty,
                    PId = ceNULLstr,
                    CRC = string.Empty,
                    
                    IsConflict = false,
                    IsChanged = false,
                    IsVerified = false,
                    IsCeObject = false,
                    RefList = new List<IRefTag>()
                };

                nullVar.CRC = IntegrityChecker.GetCrcFromString(nullVar.ToString());

                this.iecVariables.Add(nullVar);
            }

            // Framework variables without an IecName, or with a blank one, are skipped entirely.
            foreach (FrameworkVariable fwvar in frameVars)
            {
                if (fwvar.IecName != null)
                {
                    if (fwvar.IecName.Trim() != string.Empty)
                    {
                        // Matching is by exact IecName. A stored variable with a null IecName
                        // would throw here because Equals is called on it.
                        IecVariable myvar = this.iecVariables.Find(myv => myv.IecName.Equals(fwvar.IecName)) as IecVariable;
                        if (myvar != null)
                        {
                            // konfliktprüfung bezüglich gleichem variablennamen aus der ablage
                            if (myvar.DataType != fwvar.Datatype)
                            {
                                // A different data type marks the stored variable as conflicting.
                                myvar.IsConflict = true;
                                confl = true;
                            }
                            // A CecName difference counts as a conflict only when the framework
                            // marks the CecName read-only.
                            if (fwvar.CecNameIsReadonly == true)
                            {
                                if (fwvar.CecName != myvar.CecName)
                                {
                                    myvar.IsConflict = true;
                                    confl = true;
                                }
                            }
                            // The read-only flags always follow the framework variable, whether or
                            // not there was a conflict.
                            myvar.CecNameIsReadOnly = fwvar.CecNameIsReadonly;
                            myvar.DataTypeIsReadOnly = fwvar.DatatypeIsReadonly;
                            myvar.IecNameIsReadOnly = fwvar.IecNameIsReadonly;
                            myvar.OpcPathNameIsReadOnly = fwvar.OpcPathIsReadonly;
                            myvar.ScopeIsReadOnly = fwvar.ScopeIsReadonly;
                            myvar.PIdIsReadOnly = fwvar.PidIsReadonly;
                            myvar.DescriptionIsReadOnly = fwvar.DescriptionIsReadonly;
                            myvar.CRC = IntegrityChecker.GetCrcFromString(myvar.ToString());
                        }
                        else // sonst ist myvar null
                        {
                            // An unknown framework variable is added only when its data type
                            // exists in the chart configuration; otherwise it is ignored.
                            if (this.AllMatrixConfigEntries != null)
                            {
                                ConfigEntryDataType cedt = this.AllMatrixConfigEntries.ConfigDataTypes.Find(dt => dt.DatatypeValue.Equals(fwvar.Datatype)) as ConfigEntryDataType;
                                if (cedt != null)
                                {
                                    // neuer interner wert
                                    string neweciId = this.GetNewIecVarId();
                                    bool bol = cedt.IsBooleanDataType;
                                    // An empty scope is replaced by the null string on the
                                    // framework object itself, not only on the new variable.
                                    if (fwvar.Scope == string.Empty)
                                    {
                                        fwvar.Scope = ceNULLstr;
                                    }

                                    // New variables have no references and are not cause/effect
                                    // object variables.
                                    IecVariable newvar = new IecVariable
                                    {
                                        Id = neweciId,
                                        CecName = fwvar.CecName,
                                        CecNameIsReadOnly = fwvar.CecNameIsReadonly,

                                        IecName = fwvar.IecName,
                                        IecNameIsReadOnly = fwvar.IecNameIsReadonly,

                                        DataType = fwvar.Datatype,
                                        DataTypeIsReadOnly = fwvar.DatatypeIsReadonly,
                                        IsBooleanDataType = bol,

                                        Scope = fwvar.Scope,
                                        ScopeIsReadOnly = fwvar.ScopeIsReadonly,

                                        Description = fwvar.Description,
                                        DescriptionIsReadOnly = fwvar.DescriptionIsReadonly,

                                        PId = fwvar.Pid,
                                        PIdIsReadOnly = fwvar.PidIsReadonly,

                                        OpcPathName = fwvar.OpcPath,
                                        OpcPathNameIsReadOnly = fwvar.OpcPathIsReadonly,
                                        FetchIecName = string.Empty,
                                        IsConflict = false,
                                        
                                        IsCeObject = false,
                                        RefList = new List<IRefTag>()
                                    };
                                    newvar.CRC = IntegrityChecker.GetCrcFromString(newvar.ToString());

                                    this.iecVariables.Add(newvar);
                                }
                            }
                        }
                    }
                }
            }

            // Reverse check: every stored variable with a real IecName must exist in the framework
            // list. This uses the static ConfigImporter constants, not the chart's own.
            foreach (IecVariable locVar in this.iecVariables)
            {
                if (locVar.IecName == ConfigImporter.ConfigStaticConstants.CeNULLString || locVar.IecName == string.Empty)
                {
                    continue;
                }

                // Framework entries with a null IecName are passed over by the null test before
                // Equals.
                FrameworkVariable fwvar = frameVars.Find(myv => myv.IecName != null && myv.IecName.Equals(locVar.IecName)) as FrameworkVariable;
                if (fwvar == null)
                {
                    // Missing from the framework marks the stored variable as conflicting and
                    // recomputes its CRC.
                    confl = true;
                    locVar.IsConflict = true;
                    locVar.CRC = IntegrityChecker.GetCrcFromString(locVar.ToString());
                }
            }

            // For each conflicting variable a message is sent. Then every input reference leads to
            // a cause variable, and every output reference to an effect variable, by CeObjectId
            // and SourceId. That variable's name and type are set to the null string and the
            // parent's CRC is recomputed. The conflicting IEC variable itself stays in the list.
            if (confl)
            {
                // ersetze die conflict variables mit null variablen
                foreach (IecVariable ivar in this.iecVariables)
                {
                    if (ivar.IsConflict)
                    {
                        if (this.MessageToController != null)
                        {
                            this.MessageToController(this, new CeCommandExecutedEventArgs("Conflict in variable: " + ivar.IecName, CommandType.message, ExceptionType.noException));
                        }

                        foreach(RefTag rt in ivar.RefList)
                        {
                            if (rt.SourceType == ConfigImporter.StaticInputVarString)
                            {
                                Cause cause = this.causes.Find(c => c.Id.Equals(rt.CeObjectId)) as Cause;
                                if (cause != null)
                                {
                                    Variable var = cause.Varlist.Find(v => v.Id.Equals(rt.SourceId)) as Variable;
                                    if (var != null)
                                    {
                                        var.VariableName = ceNULLstr;
                                        var.Datatype = ceNULLstr;
                                        cause.CRC = IntegrityChecker.GetCrcFromString(cause.ToString());
                                    }
                                }
                            }
                            else if (rt.SourceType == ConfigImporter.StaticOutputVarString)
                            {
                                Effect effect = this.effects.Find(e => e.Id.Equals(rt.CeObjectId)) as Effect;
                                if (effect != null)
                                {
                                    Variable var = effect.Varlist.Find(v => v.Id.Equals(rt.SourceId)) as Variable;
                                    if (var != null)
                                    {
                                        var.VariableName = ceNULLstr;
                                        var.Datatype = ceNULLstr;
                                        effect.CRC = IntegrityChecker.GetCrcFromString(effect.ToString());
                                    }
                                }
                            }
                        } // items in reflist
                    }
                } // iecvariableslist
            }
        }
        /// <summary>
        /// Adds a new static empty variable to repository.
        /// </summary>
        /// <returns>IecVariable</returns>
        public IIecVariable AddNewIecVariable()
        {
            // Creates a blank variable with the null string as name, type, scope and PId and no
            // references, appends it and returns it.
            if (this.isInitialized == false)
            {
                throw new Exception("Exception occurred in AddNewIecVariable()! Repository must be initialized!");
            }

            string ceNULLstr = "[null]";
            if (this.AllMatrixConfigEntries != null)
            {
                if (this.AllMatrixConfigEntries.ConfigStaticConstants != null)
                {
                    ceNULLstr = this.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString;
                }
            }

            IecVariable newvar = new IecVariable
            {
                Id = this.GetNewIecVarId(),
                CecName = ceNULLstr,
                IecName = string.Empty,

                DataType = ceNULLstr,
                IsBooleanDataType = false,

                FetchIecName = string.Empty,
                OpcPathName = string.Empty,

                Scope = ceNULLstr,
                Description = string.Empty,
                PId = ceNULLstr,
                CRC = string.Empty,
                
                IsConflict = false,
                IsChanged = false,
                IsVerified = false,
                IsCeObject = false,
                RefList = new List<IRefTag>()
            };
            newvar.CRC = IntegrityChecker.GetCrcFromString(newvar.ToString());

            this.iecVariables.Add(newvar);
            // The variable just added is the last element, so this returns newvar.
            return this.iecVariables.Last();
        }
        /// <summary>
        /// Adds a new variable to repository.
        /// </summary>
        /// <param name="cecName">CeVariablename to named by.</param>
        /// <param name="iecName">IecVariablename to named by.</param>
        /// <param name="dataType">Defines datatype of variable.</param>
        /// <param name="isboolean">Defines if it is also a booleantype of variable.</param>
        /// <param name="sourceType">Defines source of variable (used from cause/effect...)</param>
        /// <param name="sourceName">Defines the source name of variable.</param>
        /// <param name="sourceId">Defines the source id of variable.</param>
        /// <param name="ceobjectId">Defines the source ceobject id of variable.</param>
        /// <param name="fetchIecName">Defines the fetch iecname of variable.</param>
        /// <param name="opcPathName">Defines a new opcpath to opc variable.</param>
        /// <param name="scope">Defines the variablescope of variable.</param>
        /// <param name="description">Defines a description.</param>
        /// <param name="pid">Defines a new pid.</param>
        /// <returns>IecVariable</returns>
        public IIecVariable AddNewIecVariable(string cecName, string iecName, string dataType, bool isboolean, string sourceType, string sourceName, string sourceId, string ceobjectId, string fetchIecName, string opcPathName, string scope, string description, string pid)
        {
            // Creates one variable with a single RefTag describing its source, appends it and
            // returns it. IsChanged is set on the variable, not on the repository.
            if (this.isInitialized == false)
            {
                throw new Exception("Exception occurred in AddNewIecVariable()! Repository must be initialized!");
            }

            // The id is worked out before the variable is added, so GetNewRefIdByIecVar finds no
            // variable with it and returns "0001". Example: new id "v0007" gives RefId
            // "v00070001".
            string newId = this.GetNewIecVarId();
            RefTag rt = new RefTag
            {
                RefId = newId + this.GetNewRefIdByIecVar(newId),
                SourceId = sourceId,
                SourceName = sourceName,
                SourceType = sourceType,
                CeObjectId = ceobjectId,
                CeObjectName = string.Empty
            };
            List<IRefTag> reflist = new List<IRefTag>();
            reflist.Add(rt);

            bool isCeObj = false;
            // Variables made for a cause or effect object itself are flagged IsCeObject.
            // AddNewVarToIecVarList checks this flag when it reuses a name.
            if (sourceType == ConfigImporter.StaticCeCauseString || sourceType == ConfigImporter.StaticCeEffectString)
            {
                isCeObj = true;
            }

            IecVariable newvar = new IecVariable
            {
                Id = newId,
                CecName = cecName,
                IecName = iecName,
                DataType = dataType,
                IsBooleanDataType = isboolean,
                FetchIecName = fetchIecName,
                OpcPathName = opcPathName,
                Scope = scope,
                Description = description,
                PId = pid,
                CRC = string.Empty,
                
                IsConflict = false,
                IsChanged = true,
                IsVerified = false,
                IsCeObject = isCeObj,
                RefList = new List<IRefTag>(reflist)
            };

            // This always overwrites opcPathName with the path given to the constructor, which is
            // empty for the parameterless constructor.
            newvar.OpcPathName = this.opcServerPath;
            // The CRC is taken after the OPC path overwrite, so it covers the stored path.
            newvar.CRC = IntegrityChecker.GetCrcFromString(newvar.ToString());

            this.iecVariables.Add(newvar);
            return this.iecVariables.Last();
        }
        /// <summary>
        /// Sets a new value to given iecvariable and element.
        /// </summary>
        /// <param name="elem">Instantiated IecVariable</param>
        /// <param name="strElementName">Element to set new value.</param>
        /// <param name="strElementNewValue">New value</param>
        public void SetValueOfIecVariable(IIecVariable elem, string strElementName, string strElementNewValue)
        {
            // Delegates the change by property name to the variable, then stores a fresh CRC. The
            // stored CRC is not checked first, and IsChanged and IsAllVerified are not touched.
            if (this.isInitialized == false)
            {
                throw new Exception("Exception occurred in SetValueOfIecVariable()! Repository must be initialized!");
            }
            elem.ChangePropertyValue(strElementName, strElementNewValue);
            elem.CRC = IntegrityChecker.GetCrcFromString(elem.ToString());
        }
        /// <summary>
        /// Saves a iecvariable in repository.
        /// </summary>
        /// <param name="currentIecVariable">Instantiated IIecVariable.</param>
        public void SaveIecVariable(IIecVariable currentIecVariable)
        {
            // Copies the caller's fields onto the stored variable with the same id and marks it
            // changed and unverified. RefList and the read-only flags are kept.
            foreach (IecVariable ivar in this.iecVariables)
            {
                if (ivar.Id == currentIecVariable.Id)
                {
                    // A stored variable with an empty CRC skips the check, so a variable without a
                    // CRC can still be saved.
                    if ((ivar.CRC != string.Empty) && (IntegrityChecker.CheckIecVariable(ivar) == false))
                    {
                        throw new WrongCrcException("IecVariable", ivar.Id);
                    }

                    ivar.Id = currentIecVariable.Id;
                    ivar.CecName = currentIecVariable.CecName;
                    ivar.IecName = currentIecVariable.IecName;
                    ivar.DataType = currentIecVariable.DataType;
                    ivar.IsBooleanDataType = currentIecVariable.IsBooleanDataType;
                    ivar.FetchIecName = currentIecVariable.FetchIecName;
                    ivar.OpcPathName = currentIecVariable.OpcPathName;
                    ivar.PId = currentIecVariable.PId;
                    ivar.IsCeObject = currentIecVariable.IsCeObject;
                    ivar.Description = currentIecVariable.Description;
                    ivar.Scope = currentIecVariable.Scope;
                    // A save always leaves the variable unverified, even when it was verified
                    // before.
                    ivar.IsChanged = true;
                    ivar.IsVerified = false;
                    ivar.CRC = IntegrityChecker.GetCrcFromString(ivar.ToString());
                    break;
                }
            }
            
            // Set even when no variable matched the id and nothing was stored.
            this.IsChanged = true;
            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Deletes the iecVariable from repository.
        /// </summary>
        /// <param name="currIecVariable">Instantiated IIecVariable</param>
        /// <returns>true if success, else false</returns>
        public bool DeleteIecVariable(IIecVariable currIecVariable)
        {
            // Refuses unknown variables and variables that still have references, returning false
            // for both. A referenced variable must lose its references through the cause/effect
            // methods first.
            IecVariable ivar = this.iecVariables.Find(v => v.Id.Equals(currIecVariable.Id)) as IecVariable;
            if (ivar == null)
            {
                return false;
            }
            if (ivar.RefList.Count > 0)
            {
                return false;
            }

            // Only a removal that actually happened counts as a change.
            if (this.iecVariables.Remove(ivar))
            {
                this.IsChanged = true;
                this.CheckIfAllVerified();

                return true;
            }

            return false;
        }
        /// <summary>
        /// <cause/effect - privater-methode - variablen und referenzen von bzw auf variable löschen>
        /// </summary>
        /// <param name="ceobjId">Id to CeObject.</param>
        /// <param name="onlyVars">Only variables.</param>
        private void DeleteVarRefsFromVarList(string ceobjId, bool onlyVars)
        {
            // First pass: on plain variables, where the first reference is neither of the literal
            // strings "Cause" and "Effect", every reference to the object is removed, with the CRC
            // recomputed after each removal.
            foreach (IecVariable iecvar in this.iecVariables)
            {
                if (iecvar.RefList.Count > 0)
                {
                    if (iecvar.RefList[0].SourceType != "Cause" && iecvar.RefList[0].SourceType != "Effect")
                    {
                        RefTag mrt = iecvar.RefList.Find(r => r.CeObjectId.Equals(ceobjId)) as RefTag;
                        while (mrt != null)
                        {
                            iecvar.RefList.Remove(mrt);
                            iecvar.CRC = IntegrityChecker.GetCrcFromString(iecvar.ToString());
                            mrt = iecvar.RefList.Find(r => r.CeObjectId.Equals(ceobjId)) as RefTag;
                        }
                    }
                }
            }
            // Second pass, only when the object itself is being deleted: the first object variable
            // holding a reference to it is removed from the list. The immediate return keeps the
            // foreach from continuing over the list just changed, which would throw.
            if (onlyVars == false)
            {
                foreach (IecVariable iecvar in this.iecVariables)
                {
                    if (iecvar.RefList.Count > 0)
                    {
                        if (iecvar.RefList[0].SourceType == "Cause" || iecvar.RefList[0].SourceType == "Effect")
                        {
                            RefTag mrt = iecvar.RefList.Find(r => r.CeObjectId.Equals(ceobjId)) as RefTag;
                            if (mrt != null)
                            {
                                iecvar.RefList.Remove(mrt);
                                this.iecVariables.Remove(iecvar);
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// <cause/effect - privater-methode - variablen bzw variablenreferenzen aus variablenliste einführen>
        /// </summary>
        /// <param name="ceobjId">Id to CeObject.</param>
        /// <param name="varlist">Variablen.</param>
        /// <param name="isInputVar">Is input (true) else output (false).</param>
        private void AddNewVarToIecVarList(string ceobjId, List<IVariable> varlist, bool isInputVar)
        {
            // Rebuilds the references from variables to one cause or effect. All its old
            // references on plain variables are removed first, then each enabled entry of varlist
            // gets a reference again. A null varlist only removes.
            string refType = string.Empty;

            this.DeleteVarRefsFromVarList(ceobjId, true);

            // New variables get the first non-internal scope in the configuration, or "GLOBAL"
            // when there is none. AllMatrixConfigEntries must be set.
            ConfigEntryScope chartscope = this.AllMatrixConfigEntries.ConfigScopes.Find(v => v.IsInternal == false) as ConfigEntryScope;
            if (chartscope == null)
            {
                chartscope = new ConfigEntryScope { ScopeValue = "GLOBAL", Id = "sc0000", IsInternal = false };
            }

            if (varlist != null)
            {
                // Cause variables are recorded as inputs and effect variables as outputs.
                // GenerateTmpVars later looks for variables that have both.
                if (isInputVar)
                {
                    refType = ConfigImporter.StaticInputVarString;
                }
                else
                {
                    refType = ConfigImporter.StaticOutputVarString;
                }
                
                foreach (Variable var in varlist)
                {
                    // Disabled entries neither keep nor gain a reference.
                    if (var.Enabled)
                    {
                        // Variables are matched by name: an existing variable whose CecName equals
                        // the entry's name is reused.
                        IecVariable ivar = this.iecVariables.Find(v => v.CecName.Equals(var.VariableName)) as IecVariable;
                        // No variable by that name yet: a new one is created, boolean unless the
                        // configured data type says otherwise.
                        if (ivar == null)
                        {
                            bool isbool = true;
                            ConfigEntryDataType cedt = this.AllMatrixConfigEntries.ConfigDataTypes.Find(x => x.DatatypeValue.Equals(var.Datatype)) as ConfigEntryDataType;
                            if (cedt != null)
                            {
                                isbool = cedt.IsBooleanDataType;
                            }
                            this.AddNewIecVariable(var.VariableName, string.Empty, var.Datatype, isbool, refType, var.VariableName, var.Id, ceobjId, string.Empty, string.Empty, chartscope.ScopeValue, string.Empty, var.PID);
                        }
                        else if (ivar.IsCeObject == false)
                        {
                            // A plain variable with the name is reused. Its type follows the
                            // entry, it becomes unverified, and it gets a new reference. Example:
                            // variable "v0003" with references ending 0001 and 0002 gets
                            // "v00030003".
                            ivar.CecName = var.VariableName;
                            ivar.DataType = var.Datatype;
                            ivar.IsVerified = false;
                            ivar.IsChanged = true;
                            ivar.RefList.Add(new RefTag { RefId = ivar.Id + this.GetNewRefIdByIecVar(ivar.Id), SourceId = var.Id, SourceName = var.VariableName, SourceType = refType, CeObjectId = ceobjId, CeObjectName = string.Empty });
                            ivar.CRC = IntegrityChecker.GetCrcFromString(ivar.ToString());
                        }
                        else // ivar.IsCeObject
                        {
                            // The name belongs to a cause/effect object variable, so a separate
                            // plain variable with the same name is created instead, with "BOOL"
                            // settings when the data type is not configured.
                            ConfigEntryDataType ced = this.AllMatrixConfigEntries.ConfigDataTypes.Find(x => x.DatatypeValue.Equals(var.Datatype)) as ConfigEntryDataType;
                            if (ced == null)
                            {
                                ced = new ConfigEntryDataType { DatatypeValue = "BOOL", Id = "dt0000", IsBooleanDataType = true };
                            }
                            this.AddNewIecVariable(var.VariableName, string.Empty, var.Datatype, ced.IsBooleanDataType, refType, var.VariableName, var.Id, ceobjId, string.Empty, string.Empty, chartscope.ScopeValue, string.Empty, var.PID);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a new ceobject to iecvarlist.
        /// </summary>
        /// <param name="ceobj">CeObject</param>
        /// <param name="isNew">true if new, else false.</param>
        public void AddNewCeObjectToIecVarList(CEObject ceobj, bool isNew)
        {
            // Creates or renames the IEC variable that stands for a cause or effect itself. The
            // reference type depends on the object's class.
            string refType = string.Empty;

            if (ceobj != null)
            {
                if (ceobj is Cause)
                {
                    refType = ConfigImporter.StaticCeCauseString;
                }
                if (ceobj is Effect)
                {
                    refType = ConfigImporter.StaticCeEffectString;
                }

                // For a new object, a variable named after the object is created with the first
                // boolean data type in the configuration ("BOOL" if none) and the first
                // non-internal scope ("GLOBAL" if none).
                if (isNew == true)
                {
                    ConfigEntryDataType ced = this.AllMatrixConfigEntries.ConfigDataTypes.Find(v => v.IsBooleanDataType) as ConfigEntryDataType;
                    if (ced == null)
                    {
                        ced = new ConfigEntryDataType { DatatypeValue = "BOOL", Id = "dt0000", IsBooleanDataType = true };
                    }

                    ConfigEntryScope chartscope = this.AllMatrixConfigEntries.ConfigScopes.Find(v => v.IsInternal == false) as ConfigEntryScope;
                    if (chartscope == null)
                    {
                        chartscope = new ConfigEntryScope { ScopeValue = "GLOBAL", Id = "sc0000", IsInternal = false };
                    }

                    this.AddNewIecVariable(ceobj.Name, string.Empty, ced.DatatypeValue, true, refType, ceobj.Name, ceobj.Id, ceobj.Id, string.Empty, string.Empty, chartscope.ScopeValue, string.Empty, string.Empty);
                }
                else
                {
                    // For an existing object, the first variable whose first reference has
                    // SourceId equal to the object's id is renamed to the object's name.
                    foreach (IecVariable ivar in this.iecVariables)
                    {
                        if (ivar.RefList.Count > 0)
                        {
                            if (ivar.RefList[0].SourceId == ceobj.Id)
                            {
                                ivar.RefList[0].SourceName = ceobj.Name;
                                ivar.CecName = ceobj.Name;

                                // Only the part after the last slash of the OPC path is replaced.
                                // Example: "Srv/Area/Old" renamed to "Pump" gives "Srv/Area/Pump".
                                // A path without a slash gives LastIndexOf -1, so the whole path
                                // becomes just the name.
                                int idx = ivar.OpcPathName.LastIndexOf('/');
                                ivar.OpcPathName = ivar.OpcPathName.Substring(0, idx + 1) + ceobj.Name;

                                ivar.IsVerified = false;
                                ivar.IsChanged = true;
                                ivar.CRC = IntegrityChecker.GetCrcFromString(ivar.ToString());
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null object is rejected with ArgumentNullException.
                throw new ArgumentNullException("No Ce Object...");
            }
        }
        #endregion

        #region Methods to CeInformation
        /// <summary>
        /// Vefifies the CeInformation.
        /// </summary>
        /// <returns></returns>
        public bool VerifyCEInfo()
        {
            // Throws on a CRC mismatch. Otherwise marks the chart information verified, stores a
            // new CRC, raises CEInfoVerified and returns true.
            if (IntegrityChecker.CheckCeInformation(this.ceinformation as CEInformation) == false)
            {
                throw new WrongCrcException("information", this.ceinformation.ProjectId);
            }

            this.ceinformation.IsVerified = true;
            this.ceinformation.IsChanged = false;
            this.ceinformation.CRC = IntegrityChecker.GetCrcFromString(this.ceinformation.ToString());
            this.IsChanged = true;

            if (this.CEInfoVerified != null)
            {
                this.CEInfoVerified(this, new CEInformationVerifiedEventArgs());
            }

            this.CheckIfAllVerified();
            
            return true;
        }
        /// <summary>
        /// Unverifies the CeInformation.
        /// </summary>
        public void UnVerifyCEInfo()
        {
            // Reverse of VerifyCEInfo, raising the same event. A CRC mismatch throws before
            // anything changes.
            if (IntegrityChecker.CheckCeInformation(this.ceinformation as CEInformation) == false)
            {
                throw new WrongCrcException("information", this.ceinformation.ProjectId);
            }

            this.ceinformation.IsVerified = false;
            this.ceinformation.IsChanged = true;
            this.ceinformation.CRC = IntegrityChecker.GetCrcFromString(this.ceinformation.ToString());
            this.IsChanged = true;

            if (this.CEInfoVerified != null)
            {
                this.CEInfoVerified(this, new CEInformationVerifiedEventArgs());
            }

            this.CheckIfAllVerified();
        }
        /// <summary>
        /// Saves the CeInformation.
        /// </summary>
        /// <param name="ceinfo">ICeInformation API.</param>
        public void SaveCEInformation(ICEInformation ceinfo)
        {
            // A normal edit, which leaves the information unverified.
            this.SaveCEInformation(ceinfo, false);
        }
        /// <summary>
        /// Saves the CeInformation. (wird für undo/redo gebraucht)
        /// </summary>
        /// <param name="ceinfo">ICeInformation API.</param>
        /// <param name="isUndoRedo">bool isUndoRedo</param>
        public void SaveCEInformation(ICEInformation ceinfo, bool isUndoRedo)
        {
            // The stored information's CRC is checked, not the incoming one, but the exception
            // reports the incoming ProjectId.
            if (IntegrityChecker.CheckCeInformation(this.ceinformation as CEInformation) == false)
            {
                throw new WrongCrcException("information", ceinfo.ProjectId);
            }
            // Clone of the old state for the event, so undo can restore it.
            CEInformation origci = this.ceinformation.Clone() as CEInformation;

            // The stored object is replaced by a clone of the caller's object. The as cast yields
            // null if the clone is not a CEInformation.
            this.ceinformation = ceinfo.Clone() as CEInformation;

            this.IsChanged = true;
            // Undo/redo keeps the caller's flags. A normal save marks the information unverified
            // and changed.
            if (isUndoRedo)
            {
                this.ceinformation.IsVerified = ceinfo.IsVerified;
                this.ceinformation.IsChanged = ceinfo.IsChanged;
            }
            else
            {
                this.ceinformation.IsVerified = false;
                this.ceinformation.IsChanged = true;
            }
            // The CRC is taken after the flags are set, so it covers them.
            this.ceinformation.CRC = IntegrityChecker.GetCrcFromString(this.ceinformation.ToString());

            if (this.CEInformationSaved != null)
            {
                this.CEInformationSaved(this, new CEInformationSavedEventArgs(this.ceinformation, origci, isUndoRedo));
            }

            // An unverified result clears IsAllVerified at once; CheckIfAllVerified then decides
            // the final value.
            if (this.ceinformation.IsVerified == false)
            {
                this.IsAllVerified = false;
            }

            this.CheckIfAllVerified();
        }
        #endregion

        #region Methods to GuiViewOptions
        /// <summary>
        /// Saves the gui options.
        /// </summary>
        /// <param name="guioptions">IGuiViewOptions API.</param>
        public void SaveGuiViewOptions(IGuiViewOptions guioptions)
        {
            // A clone is stored, so later changes to the caller's object do not reach the
            // repository. View options play no part in verification.
            this.guiviewoption = guioptions.Clone() as GuiViewOptions;

            this.IsChanged = true;

            if (this.GuiViewOptionsSaved != null)
            {
                this.GuiViewOptionsSaved(this, new GuiViewOptionsSavedEventArgs(this.guiviewoption));
            }
        }
        #endregion

        #region Methods to group
        /// <summary>
        /// Saves the list of groups in repository.
        /// </summary>
        /// <param name="groups">A list of groups as API.</param>
        /// <returns>True if success, else false.</returns>
        public bool SaveGroups(List<IGroup> groups)
        {
            // Replaces the contents of the existing list with the caller's groups, which are
            // shared, not copied. A failure after Clear, such as a null argument in AddRange,
            // returns false with the list already empty.
            try
            {
                this.groups.Clear();
                // Other methods cast each element to Group in foreach, so every element must be a
                // Group.
                this.groups.AddRange(groups);
                this.IsChanged = true;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Adds the cause or effect to a specified group.
        /// </summary>
        /// <param name="currentgroup">The instanciated current IGroup.</param>
        /// <param name="currentobject">The instanciated current ICEObject.</param>
        /// <param name="isCause">True if from causeview, else false.</param>
        public void AddCeObjectToGroup(IGroup currentgroup, ICEObject currentobject, bool isCause)
        {
            // Adds a reference to the object into the group with the same id. An unknown group id
            // does nothing. Duplicates are not checked, and IsChanged is not set.
            Group grp = this.groups.Find(g => g.Id.Equals(currentgroup.Id)) as Group;
            if (grp != null)
            {
                if (isCause)
                {
                    grp.Causelist.Add(new CeObjectRef { IdRef = currentobject.Id, NameRef = currentobject.Name, DescriptionRef = currentobject.Description });
                }
                else
                {
                    grp.Effectlist.Add(new CeObjectRef { IdRef = currentobject.Id, NameRef = currentobject.Name, DescriptionRef = currentobject.Description });
                }
            }
        }
        /// <summary>
        /// Deletes the specified cause in all groups and returns the affected groups.
        /// </summary>
        /// <param name="causeId">The causeId to delete.</param>
        /// <returns>List of groups where the specified cause was deleted.</returns>
        public List<IGroup> DeleteCauseInGroups(string causeId)
        {
            // Removes every reference to the cause from every group and returns the groups that
            // changed. A group appears once for each reference removed from it, so duplicates are
            // possible. IsChanged is not set.
            List<IGroup> affectedGroups = new List<IGroup>();

            foreach (Group grp in this.groups)
            {
                // Iterates a copy so the group's own list can be changed inside the loop.
                List<ICeObjectRef> lCor = new List<ICeObjectRef>(grp.Causelist);
                foreach (CeObjectRef cor in lCor)
                {
                    if (cor.IdRef == causeId)
                    {
                        grp.Causelist.Remove(cor);
                        affectedGroups.Add(grp);
                    }
                }
            }

            return affectedGroups;
        }
        /// <summary>
        /// Deletes the specified effect in all groups and returns the affected groups.
        /// </summary>
        /// <param name="effectId">The effectId to delete.</param>
        /// <returns>List of groups where the specified effect was deleted.</returns>
        public List<IGroup> DeleteEffectInGroups(string effectId)
        {
            // Same as DeleteCauseInGroups, for effect references.
            List<IGroup> affectedGroups = new List<IGroup>();

            foreach (Group grp in this.groups)
            {
                List<ICeObjectRef> lCor = new List<ICeObjectRef>(grp.Effectlist);
                foreach (CeObjectRef cor in lCor)
                {
                    if (cor.IdRef == effectId)
                    {
                        grp.Effectlist.Remove(cor);
                        affectedGroups.Add(grp);
                    }
                }
            }

            return affectedGroups;
        }
        #endregion

        #region Methods to generate new Ids
        /// <summary>
        /// Gets the next effectId.
        /// </summary>
        /// <returns>String effectId (e####)</returns>
        public string GetNewEffectId()
        {
            // Next id is one above the highest numeric suffix after the first character, padded to
            // at least three digits. Examples: e001 and e004 give "e005"; an empty list gives
            // "e001"; e999 gives "e1000".
            string neweffectId = string.Empty;
            int countersave = 0;

            for (int i = 0; i < this.effects.Count; i++)
            {
                // Ids of one character or less are skipped. A suffix that is not a number throws
                // FormatException from int.Parse.
                if (this.effects[i].Id.Length > 1)  // nimmt die id ohne e am anfang aus e####
                {
                    int actCounter = int.Parse(this.effects[i].Id.Substring(1), new CultureInfo("de-DE"));
                    if (countersave < actCounter)
                    {
                        countersave = actCounter;
                    }
                }
            }
            countersave = (countersave + 1);

            neweffectId = "e" + countersave.ToString("D3", new CultureInfo("de-DE"));

            return neweffectId;
        }
        /// <summary>
        /// Gets the next causeId.
        /// </summary>
        /// <returns>String causeId (c###)</returns>
        public string GetNewCauseId()
        {
            // Same scheme as GetNewEffectId with the prefix "c": c001 and c002 give "c003".
            string newcauseId = string.Empty;
            int countersave = 0;
            
            for (int i = 0; i < this.causes.Count; i++)
            {
                if (this.causes[i].Id.Length > 1)    // nimmt die id ohne c am anfang aus c####
                {
                    int actCounter = int.Parse(this.causes[i].Id.Substring(1), new CultureInfo("de-DE"));
                    if (countersave < actCounter)
                    {
                        countersave = actCounter;
                    }
                }
            }
            countersave = (countersave + 1);

            newcauseId = "c" + countersave.ToString("D3", new CultureInfo("de-DE"));

            return newcauseId;
        }
        /// <summary>
        /// Gets the next rowIsId.
        /// </summary>
        /// <returns>String rowIsId (i####)</returns>
        public string GetNewRowIsId()
        {
            // Same scheme for row ids with prefix "i". Cell ids are built from these row ids.
            string newrowIsId = string.Empty;
            int countersave = 0;

            for (int i = 0; i < this.intersections.Count; i++)
            {
                if (this.intersections[i].Id.Length > 1) // nimmt die id ohne i am anfang aus i####
                {
                    int actCounter = int.Parse(this.intersections[i].Id.Substring(1), new CultureInfo("de-DE"));
                    if (countersave < actCounter)
                    {
                        countersave = actCounter;
                    }
                }
            }
            countersave = (countersave + 1);

            newrowIsId = "i" + countersave.ToString("D3", new CultureInfo("de-DE"));

            return newrowIsId;
        }
        /// <summary>
        /// Gets the next intersection effectId of given causeId.
        /// </summary>
        /// <param name="causeId">CauseId you an interested in.</param>
        /// <returns>String eIdNr. (i format)</returns>
        public string GetLastIntersectionEffectId(string causeId)
        {
            // Returns the next cell suffix for the first row of the given cause: one above the
            // highest number after the first four characters of its cell ids, three digits.
            // Example: cells i002001 and i002005 give "006". An unknown cause or empty row gives
            // "001".
            string newRowIs = string.Empty;
            int countersave = 0;

            for (int i = 0; i < this.intersections.Count; i++)
            {
                if (this.intersections[i].IdCause == causeId)
                {
                    for (int j = 0; j < this.intersections[i].CurrentIntersectionList.Count; j++)
                    {
                        // Skipping four characters fits row ids of "i" plus three digits, such as
                        // "i002".
                        int actCounter = int.Parse(this.intersections[i].CurrentIntersectionList[j].Id.Substring(4), new CultureInfo("de-DE"));
                        if (countersave < actCounter)
                        {
                            countersave = actCounter;
                        }
                    }
                    break;
                }
            }

            countersave = (countersave + 1);

            newRowIs = countersave.ToString("D3", new CultureInfo("de-DE"));

            return newRowIs;
        }
        /// <summary>
        /// Gets the next groupId.
        /// </summary>
        /// <returns>String groupId (g####)</returns>
        public string GetNewGroupId()
        {
            // Same scheme for group ids with prefix "g".
            string newGroupId = string.Empty;
            int countersave = 0;

            for (int i = 0; i < this.groups.Count; i++)
            {
                if (this.groups[i].Id.Length > 1) // nimmt die id ohne g am anfang aus g####
                {
                    int actCounter = int.Parse(this.groups[i].Id.Substring(1), new CultureInfo("de-DE"));
                    if (countersave < actCounter)
                    {
                        countersave = actCounter;
                    }
                }
            }
            countersave = (countersave + 1);

            newGroupId = "g" + countersave.ToString("D3", new CultureInfo("de-DE"));

            return newGroupId;
        }
        /// <summary>
        /// Gets the next iecVarId.
        /// </summary>
        /// <returns>String iecvarId (v####)</returns>
        public string GetNewIecVarId()
        {
            // Same scheme for variable ids, but padded to four digits: v0009 gives "v0010".
            string newIecVarId = string.Empty;
            int countersave = 0;

            for (int i = 0; i < this.iecVariables.Count; i++)
            {
                if (this.iecVariables[i].Id.Length > 1) // nimmt die id ohne v am anfang aus v####
                {
                    int actCounter = int.Parse(this.iecVariables[i].Id.Substring(1), new CultureInfo("de-DE"));
                    if (countersave < actCounter)
                    {
                        countersave = actCounter;
                    }
                }
            }
            countersave = (countersave + 1);

            newIecVarId = "v" + countersave.ToString("D4", new CultureInfo("de-DE"));

            return newIecVarId;
        }
        /// <summary>
        /// Gets the next refTagId by a specified iecVarId.
        /// </summary>
        /// <param name="iecId">The iecId you an interested in.</param>
        /// <returns>String refId (r format)</returns>
        public string GetNewRefIdByIecVar(string iecId)
        {
            // Next reference suffix for one variable: one above the highest number after the first
            // five characters of its RefIds, four digits. An unknown variable gives "0001".
            string newId = string.Empty;
            int countersave = 0;

            for (int i = 0; i < this.iecVariables.Count; i++)
            {
                if (this.iecVariables[i].Id == iecId)
                {
                    for (int j = 0; j < this.iecVariables[i].RefList.Count; j++)
                    {
                        // Skipping five characters fits variable ids of "v" plus four digits.
                        // Example: RefId "v00070002" yields 2.
                        int actCounter = int.Parse(this.iecVariables[i].RefList[j].RefId.Substring(5), new CultureInfo("de-DE"));
                        if (countersave < actCounter)
                        {
                            countersave = actCounter;
                        }
                    }
                    break;
                }
            }

            countersave = (countersave + 1);

            newId = countersave.ToString("D4", new CultureInfo("de-DE"));

            return newId;
        }
        #endregion

        #region Helper-Methods
        /// <summary>
        /// Gets the count of causes.
        /// </summary>
        /// <returns>int</returns>
        public int GetCountCauses()
        {
            return this.causes.Count;
        }
        /// <summary>
        /// Gets the count of effects.
        /// </summary>
        /// <returns>int</returns>
        public int GetCountEffects()
        {
            return this.effects.Count;
        }
        /// <summary>
        /// Gets the causes name.
        /// </summary>
        /// <param name="id">Id to cause you are interested in.</param>
        /// <returns>Name of cause to id</returns>
        public string GetCauseName(string id)
        {
            string name = string.Empty;

            // Returns the first matching cause's name, or an empty string for an unknown id.
            // GetGroups uses this to refresh group references.
            foreach (Cause cause in this.causes)
            {
                if (cause.Id == id)
                {
                    name = cause.Name;
                    break;
                }
            }
            return name;
        }
        /// <summary>
        /// Gets the causes description.
        /// </summary>
        /// <param name="id">Id to cause you are interested in.</param>
        /// <returns>string</returns>
        private string GetCauseDescription(string id)
        {
            // Empty string for an unknown id, like GetCauseName.
            string desc = string.Empty;

            foreach (Cause cause in this.causes)
            {
                if (cause.Id == id)
                {
                    desc = cause.Description;
                    break;
                }
            }
            return desc;
        }
        /// <summary>
        /// Gets the effects name.
        /// </summary>
        /// <param name="id">Id to effect you are interested in.</param>
        /// <returns>Name of id</returns>
        public string GetEffectName(string id)
        {
            string name = string.Empty;

            // First matching effect's name, or an empty string when the id is unknown.
            foreach (Effect effect in this.effects)
            {
                if (effect.Id == id)
                {
                    name = effect.Name;
                    break;
                }
            }
            return name;
        }
        /// <summary>
        /// Gets the effects description.
        /// </summary>
        /// <param name="id">Id to effect you are interested in.</param>
        /// <returns>string</returns>
        private string GetEffectDescription(string id)
        {
            string desc = string.Empty;

            foreach (Effect effect in this.effects)
            {
                if (effect.Id == id)
                {
                    desc = effect.Description;
                    break;
                }
            }
            return desc;
        }

        /// <summary>
        /// Changes something in repo.
        /// </summary>
        public void ChangeSomething()
        {
            this.ceinformation.ProjectName = "xxxxdd";
            foreach (Cause c in this.causes)
            {
                c.Description = "22";
            }
            foreach (Effect e in this.effects)
            {
                e.Description = "ee";
            }
            foreach (RowIntersection ris in this.intersections)
            {
                foreach (SingleIntersection sis in ris.CurrentIntersectionList)
                {
                    sis.Description = "xx";
                }
            }
        }
        /// <summary>
        /// Checks if all verified.
        /// </summary>
        public void CheckIfAllVerified()
        {
            // base all statements
            foreach (Cause c in this.causes)
            {
                // Every cause and every effect must be verified. The first one that is not ends
                // the check with false.
                if (c.IsVerified == false)
                {
                    this.IsAllVerified = false;
                    return;
                }
            }
            foreach (Effect e in this.effects)
            {
                if (e.IsVerified == false)
                {
                    this.IsAllVerified = false;
                    return;
                }
            }
            foreach (RowIntersection ris in this.intersections)
            {
                foreach (SingleIntersection sis in ris.CurrentIntersectionList)
                {
                    // A cell counts against verification whenever it is changed. An unchanged,
                    // unverified cell counts only if it holds a value, so empty cells never need
                    // verifying. IEC variables are not considered at all.
                    if (sis.IsChanged)
                    {
                        this.IsAllVerified = false;
                        return;
                    }
                    if (sis.IsVerified == false && sis.IntersectionValue != string.Empty)
                    {
                        this.IsAllVerified = false;
                        return;
                    }
                }
            }
            // The chart information must be verified as well. Only when all of the above pass is
            // IsAllVerified set to true.
            if (this.ceinformation.IsVerified == false)
            {
                this.IsAllVerified = false;
                return;
            }
            this.IsAllVerified = true;
            return;
        }
        /// <summary>
        /// Checks m values for each intersection column.
        /// </summary>
        private void CheckSorNs()
        {
            // Counts, per column, the cells whose value is configured as a setting. It uses the
            // filtered rows when IsFilter is on and the full rows otherwise. The number of columns
            // comes from the first row, and every row is assumed to have no more cells than that,
            // or cresult[j] throws.
            List<int> cresult = new List<int>();

            if (this.IsFilter)
            {
                if (this.filteredintersections.Count > 0 && this.filteredintersections[0].CurrentIntersectionList != null)
                {
                    for (int i = 0; i < this.filteredintersections[0].CurrentIntersectionList.Count; i++)
                    {
                        cresult.Add(0);
                    }
                }

                // A row without a cell list stops the counting; later rows are not counted.
                for (int i = 0; i < this.filteredintersections.Count; i++)
                {
                    if (this.filteredintersections[i].CurrentIntersectionList == null)
                    {
                        break;
                    }
                    for (int j = 0; j < this.filteredintersections[i].CurrentIntersectionList.Count; j++)
                    {
                        string isvalue = this.filteredintersections[i].CurrentIntersectionList[j].IntersectionValue;
                        // Example: three rows whose first-column values are A, empty, A, with A
                        // configured as a setting, give "2" for column 0.
                        if (this.CheckIfSetting(isvalue) == true)
                        {
                            cresult[j]++;
                        }
                    }
                }
            }
            else
            {
                if (this.intersections.Count > 0 && this.intersections[0].CurrentIntersectionList != null)
                {
                    for (int i = 0; i < this.intersections[0].CurrentIntersectionList.Count; i++)
                    {
                        cresult.Add(0);
                    }
                }

                for (int i = 0; i < this.intersections.Count; i++)
                {
                    if (this.intersections[i].CurrentIntersectionList == null)
                    {
                        break;
                    }
                    for (int j = 0; j < this.intersections[i].CurrentIntersectionList.Count; j++)
                    {
                        string isvalue = this.intersections[i].CurrentIntersectionList[j].IntersectionValue;
                        if (this.CheckIfSetting(isvalue) == true)
                        {
                            cresult[j]++;
                        }
                    }
                }
            }

            // The list object is reused, so lists handed out earlier by GetMValues, which are
            // copies, keep their old values.
            if (this.mvalues != null)
            {
                this.mvalues.Clear();
            }
            foreach (int i in cresult)
            {
                this.mvalues.Add(i.ToString());
            }
        }
        /// <summary>
        /// Checks if setting.
        /// </summary>
        /// <param name="isvalue"></param>
        /// <returns></returns>
        private bool CheckIfSetting(string isvalue)
        {
            // Only the first configuration entry with an equal value decides. Later entries with
            // the same value are ignored, and a value with no entry is not a setting.
            // AllMatrixConfigEntries and its ConfigIntersectionValues must be set.
            bool setgflag = false;

            foreach (IConfigEntryIntersectionValue ciiv in this.AllMatrixConfigEntries.ConfigIntersectionValues)
            {
                if (ciiv.IntersectionValue == isvalue)
                {
                    if (ciiv.IsSetting)
                    {
                        setgflag = true;
                    }
                    break;
                }
            }
            return setgflag;
        }
        #endregion
    }
}
