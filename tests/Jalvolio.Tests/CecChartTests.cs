/*
 * Exercises the cause-and-effect chart core end to end: configuration, dictionary and
 * framework-variable importers, Repository edits, the XML round trip through CeXmlWriter and
 * CeXmlReader, and structured-text generation by PostProcessorST. Every test starts with
 * ImportAll, because the importers keep static state that the repository and the validators read,
 * and earlier tests replace parts of it. BuildChart gives a fixed chart of three causes and one
 * effect. Save turns a repository into bytes, and Open reads those bytes into a fresh repository.
 * Tests that edit the saved XML go through RestampedReader, so that a failure comes from the
 * per-object checks rather than the file checksum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.DataRepository;
using jalvolio.Cec.Helper;
using Xunit;

namespace Jalvolio.Tests
{
    /// <summary>
    /// Cause-and-effect chart core, called in the order the editor's controller uses:
    /// configuration import, new Repository(opcPath), CeXmlWriter/CeXmlReader, PostProcessorST.
    /// The importers hold static state, so all of it stays in this one class.
    /// </summary>
    public class CecChartTests
    {
        /// <summary>
        /// Resolves against the test output directory instead of the working directory, so the
        /// Data/Cec files are found however the runner is started.
        /// </summary>
        static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Cec", name);
        }

        /// <summary>
        /// Resets all importer state to the test data; needed at the top of every test because
        /// other tests switch the dictionary to "zh", reload altered variables, insert into
        /// FrameVars or load the built-in configuration.
        /// </summary>
        static void ImportAll()
        {
            string message;
            // The importer's message is passed as the assertion text, so a failed import shows its
            // reason.
            using (var config = File.OpenRead(DataFile("config.xml")))
                Assert.True(ConfigImporter.InitConfiguration(config, out message), message);
            // A null stream selects the built-in dictionary texts; the Configuration test reads
            // "tbxval00002" from them.
            DictionaryImporter.InitDictionary(null, "en");
            using (var vars = File.OpenRead(DataFile("variables.xml")))
                VariableImporter.InitFrameworkVariables(vars, false);
        }

        /// <summary>
        /// Fills one variable slot and enables it; every field is a string as the chart stores it,
        /// and BOOL inputs pass empty limit and hysteresis.
        /// </summary>
        static void SetVar(IVariable v, string name, string pid, string actCond, string limit, string hyst, string datatype)
        {
            v.Enabled = true; v.VariableName = name; v.PID = pid; v.ActCondition = actCond;
            v.Limit = limit; v.Hysterese = hyst; v.Datatype = datatype;
        }

        /// <summary>
        /// Each row here has exactly one intersection because BuildChart adds a single effect, so
        /// index 0 is that effect's cell; the edit follows the same clone-then-save pattern used
        /// for causes and effects.
        /// </summary>
        static void SetIntersection(Repository repo, int row, string value)
        {
            var si = (SingleIntersection)((SingleIntersection)repo.GetIntersections()[row].CurrentIntersectionList[0]).Clone();
            si.IntersectionValue = value;
            repo.SaveIntersection(si);
        }

        /// <summary>
        /// Causes: Pressure_High (REAL above 10.5 AND Level_Low, TON T#5s), Manual_Stop (NOT
        /// Pump_Stop), Reset_Pump; effect Pump_Off (N, S, R) driving NOT Pump_Run.
        /// </summary>
        static Repository BuildChart(List<string> events)
        {
            // Every repository in this file is built with this OPC path prefix, except the one
            // test that shows a repository without it.
            var repo = new Repository("OPC/Main/");
            // Collects repository messages and add/save events as strings so tests can assert on
            // them with Contains.
            repo.MessageToController += (s, e) => events.Add(e.Message);
            repo.CauseAdded += (s, e) => events.Add("added " + e.NewCause.Id);
            repo.CauseSaved += (s, e) => events.Add("saved " + e.OldCause.Name + ">" + e.NewCause.Name);
            // A new chart must exist before causes and effects can be added.
            Assert.True(repo.NewCecChart());
            // New causes get sequential ids; the round-trip test expects "added c002" for the
            // second one.
            repo.AddNewCause(); repo.AddNewCause(); repo.AddNewCause(); repo.AddNewEffect();

            // The clone is edited and handed to SaveCause, which raises CauseSaved with old and
            // new objects; the first save of a fresh cause logs "saved >Name" because the old name
            // is empty.
            var c1 = (Cause)repo.GetCauses()[0].Clone();
            c1.Name = "Pressure_High"; c1.Function = "AND"; c1.TimeFunction = "TON"; c1.Timing = "T#5s";
            // With limit 10.5 and hysteresis 0.5, the generated code tests Pressure01>10.5 and,
            // nested, Pressure01>10.0 (10.5 − 0.5).
            SetVar(c1.Varlist[0], "Pressure01", "PT-100", "High Level", "10.5", "0.5", "REAL");
            // The second slot is combined with the first by the cause's AND function.
            SetVar(c1.Varlist[1], "Level_Low", "LS-101", "ETT", "", "", "BOOL");
            repo.SaveCause(c1);
            var c2 = (Cause)repo.GetCauses()[1].Clone();
            c2.Name = "Manual_Stop";
            SetVar(c2.Varlist[0], "Pump_Stop", "HS-1", "DTT", "", "", "BOOL");
            repo.SaveCause(c2);
            var c3 = (Cause)repo.GetCauses()[2].Clone();
            c3.Name = "Reset_Pump";
            SetVar(c3.Varlist[0], "Level_Low", "LS-101", "DTT", "", "", "BOOL");
            repo.SaveCause(c3);
            var e1 = (Effect)repo.GetEffects()[0].Clone();
            // XooM "1" appears in the generated code as "Pump_Off_Counter >= 1".
            e1.Name = "Pump_Off"; e1.XooM = "1";
            SetVar(e1.Varlist[0], "Pump_Run", "P-1", "DTT", "", "", "BOOL");
            repo.SaveEffect(e1);
            // Rows 0, 1 and 2 are the three causes in order, so Pressure_High gets N, Manual_Stop
            // S and Reset_Pump R on Pump_Off; the S needs that R, as
            // PostProcessor_RefusesStoreWithoutReset shows.
            SetIntersection(repo, 0, "N");
            SetIntersection(repo, 1, "S");
            SetIntersection(repo, 2, "R");
            return repo;
        }

        /// <summary>
        /// The bytes are taken only after SaveCeChart returns, so they hold the whole written
        /// chart.
        /// </summary>
        static byte[] Save(Repository repo)
        {
            using (var stream = new MemoryStream())
            {
                var writer = new CeXmlWriter();
                writer.SetTarget(stream);
                Assert.True(repo.SaveCeChart(writer));
                return stream.ToArray();
            }
        }

        static Repository Open(byte[] chart, List<string> events)
        {
            // Opens into a new repository so nothing from the saving repository carries over; its
            // messages go into the caller's list.
            var repo = new Repository("OPC/Main/");
            repo.MessageToController += (s, e) => events.Add(e.Message);
            // Every open in this file loads the external configuration before calling OpenCeChart.
            repo.GetExternalCEConfig();
            var reader = new CeXmlReader();
            reader.SetSource(new MemoryStream(chart));
            Assert.True(repo.OpenCeChart(reader));
            return repo;
        }

        // A reader of the chart with its file CRC stamped anew, so only the inner checks can fail.
        static CeXmlReader RestampedReader(XDocument doc)
        {
            // Emptying the attribute first makes the new checksum cover the root with an empty crc
            // value instead of the stale one.
            doc.Root.SetAttributeValue("crc", string.Empty);
            doc.Root.SetAttributeValue("crc", IntegrityChecker.GetCrcFromString(doc.Root.ToString()));
            var reader = new CeXmlReader();
            reader.SetSource(new MemoryStream(Encoding.UTF8.GetBytes(doc.ToString())));
            return reader;
        }

        /// <summary>
        /// Joins the ToString text of each item with "|" so whole lists compare as one string and a
        /// mismatch shows both lists in full.
        /// </summary>
        static string Text(IEnumerable<object> items)
        {
            return string.Join("|", items.Select(i => i.ToString()));
        }

        [Fact]
        public void Configuration_ImportsFromStreamAndBuiltInData()
        {
            ImportAll();
            // config.xml defines exactly these two data types, in this order.
            Assert.Equal(new[] { "BOOL", "REAL" }, ConfigImporter.ConfigDataTypes.Select(d => d.DatatypeValue));
            Assert.Equal("[null]", ConfigImporter.ConfigStaticConstants.CeNULLString);
            Assert.True(IntegrityChecker.CheckCeConfigEntries(new AllConfigEntries
            {
                ConfigDataTypes = ConfigImporter.ConfigDataTypes, ConfigScopes = ConfigImporter.ConfigScopes,
                ConfigStaticConstants = ConfigImporter.ConfigStaticConstants, ValidationEntries = ConfigImporter.ValidationEntries
            }));
            Assert.Equal("Error: Value is missing!", DictionaryImporter.ConfigDictionary["tbxval00002"]);
            // variables.xml has three framework variables; the third has a writable scope.
            Assert.Equal(3, VariableImporter.FrameVars.Count);
            Assert.False(VariableImporter.FrameVars[2].ScopeIsReadonly);

            string message;
            // A null stream loads the built-in configuration, replacing the one from config.xml:
            // 12 data types instead of 2.
            Assert.True(ConfigImporter.InitConfiguration(null, out message), message);
            Assert.Equal(12, ConfigImporter.ConfigDataTypes.Count);
            // Each function entry's stored CRC equals the CRC of its own ToString text.
            Assert.True(ConfigImporter.ConfigFunctions.All(f => IntegrityChecker.GetCrcFromString(f.ToString()) == f.CRC));
            // The editor's start check passes on the built-in data as shipped and fails once one
            // entry of it is altered (va0006's target id in the text GetData returns, restored after).
            VerifyCRC.Verify();
            // string.Intern returns the pooled instance for this text, so writing into it changes
            // the same string object that other holders of the pooled text share.
            string shipped = string.Intern(new StreamReader(InternalConfigData.GetData()).ReadToEnd());
            int at = shipped.IndexOf("effectNameTxt");
            // Pinning fixes the string's address while raw characters are written into it.
            var pin = GCHandle.Alloc(shipped, GCHandleType.Pinned);
            try
            {
                // Strings are UTF-16, so character index at lies at byte offset 2 * at; 'E'
                // replaces the first character of "effectNameTxt".
                Marshal.WriteInt16(pin.AddrOfPinnedObject(), 2 * at, 'E');
                Assert.Throws<WrongCrcException>(() => VerifyCRC.Verify());
            }
            finally
            {
                // Restored in finally so later tests see the built-in data unchanged even when the
                // assertion fails.
                Marshal.WriteInt16(pin.AddrOfPinnedObject(), 2 * at, 'e');
                pin.Free();
            }
        }

        [Fact]
        public void Chart_SavedAndReadBackEqual()
        {
            ImportAll();
            var events = new List<string>();
            var repo = BuildChart(events);
            repo.SaveGuiViewOptions(new GuiViewOptions { ShowEffectPid = true });
            Assert.Contains("added c002", events);
            Assert.Contains("saved >Manual_Stop", events);
            Assert.Equal(new[] { "2" }, repo.GetMValues());

            byte[] chart = Save(repo);
            var opened = Open(chart, events);

            // Open logs a message containing "Success" into the same list.
            Assert.Contains(events, m => m.Contains("Success"));
            // Causes, effects, intersections, chart information and IEC variables are each
            // compared by their text, so any field lost in the round trip shows up.
            Assert.Equal(Text(repo.GetCauses()), Text(opened.GetCauses()));
            Assert.Equal(Text(repo.GetEffects()), Text(opened.GetEffects()));
            Assert.Equal(Text(repo.GetIntersections().SelectMany(r => r.CurrentIntersectionList)),
                         Text(opened.GetIntersections().SelectMany(r => r.CurrentIntersectionList)));
            Assert.Equal(repo.GetCEInformation().ToString(), opened.GetCEInformation().ToString());
            Assert.Equal(Text(repo.GetIecVariables()), Text(opened.GetIecVariables()));
            Assert.True(opened.GetGuiViewOptions().ShowEffectPid);
        }

        [Fact]
        public void Save_AddsOneTempVariablePerSharedVariableAndTimers()
        {
            ImportAll();
            var repo = BuildChart(new List<string>());
            var e1 = (Effect)repo.GetEffects()[0].Clone();
            // The effect now also reads Level_Low, used by Pressure_High and Reset_Pump, and
            // Pump_Stop, used by Manual_Stop, making both shared variables.
            SetVar(e1.Varlist[1], "Level_Low", "LS-101", "ETT", "", "", "BOOL");
            SetVar(e1.Varlist[2], "Pump_Stop", "HS-1", "ETT", "", "", "BOOL");
            repo.SaveEffect(e1);

            // Saving twice checks that a second save does not add a second set of "__" variables.
            Save(repo);
            Save(repo);

            var temp = repo.GetIecVariables().Where(v => v.CecName.StartsWith("__")).ToList();
            // One "__" variable per shared name plus one for Pressure_High's TON timer, named
            // after cause id c001.
            Assert.Equal(new[] { "__Level_Low", "__Pump_Stop", "__TON_c001" }, temp.Select(v => v.CecName).OrderBy(n => n));
            Assert.All(temp, v => Assert.Equal("INTERNAL", v.Scope));
        }

        [Fact]
        public void ChartWithAlteredCrc_IsRefused()
        {
            ImportAll();
            byte[] chart = Save(BuildChart(new List<string>()));
            var doc = XDocument.Load(new MemoryStream(chart));

            // A changed value under an unchanged file CRC.
            var edited = new XDocument(doc);
            // Renames the first cause while the file's crc attribute keeps its old value.
            edited.Root.Element("causes").Element("cause").SetAttributeValue("causename", "Pressure_Low");
            byte[] tampered = Encoding.UTF8.GetBytes(edited.ToString());
            // The file checksum is checked as soon as the source is set, before any OpenCeChart
            // call.
            Assert.Throws<WrongCrcException>(() => new CeXmlReader().SetSource(new MemoryStream(tampered)));
            // The post processor refuses the same bytes by returning false rather than throwing.
            Assert.False(new jalvolio.Cec.PostProcessorST.PostProcessorST().Initialize(new MemoryStream(tampered), null, null));

            // A changed value with a restamped file CRC: the cause's own CRC no longer matches.
            var repo = new Repository("OPC/Main/");
            repo.GetExternalCEConfig();
            // With the file checksum restamped, the file check passes and the renamed cause's own
            // CRC fails, reported with ObjectType "Cause".
            var ex = Assert.Throws<WrongCrcException>(() => repo.OpenCeChart(RestampedReader(edited)));
            Assert.Equal("Cause", ex.ObjectType);
        }

        [Fact]
        public void ChartWithUnreadableGroups_FailsToOpen()
        {
            ImportAll();
            var doc = XDocument.Load(new MemoryStream(Save(BuildChart(new List<string>()))));
            // Removes the whole groups element; restamping keeps the file checksum valid, so the
            // failure comes from reading the groups.
            doc.Root.Element("groups").Remove();
            var repo = new Repository("OPC/Main/");
            repo.GetExternalCEConfig();
            // A missing groups section makes OpenCeChart return false instead of throwing.
            Assert.False(repo.OpenCeChart(RestampedReader(doc)));
        }

        [Fact]
        public void PostProcessor_GeneratesStructuredText()
        {
            ImportAll();
            byte[] chart = Save(BuildChart(new List<string>()));
            // A unique folder per run, deleted in finally.
            string dir = Path.Combine(Path.GetTempPath(), "cectest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var pp = new jalvolio.Cec.PostProcessorST.PostProcessorST();
                Assert.True(pp.Initialize(new MemoryStream(chart), null, null));
                string error = string.Empty;
                // error is filled by reference and used as the assertion message when generation
                // fails.
                Assert.True(pp.ExecutePostProcessorST(new FileStream(Path.Combine(dir, "Plant1.st"), FileMode.Create), null, ref error), error);
                string[] st = File.ReadAllLines(Path.Combine(dir, "Plant1.st"));

                Assert.Equal("PROGRAM Plant1", st[0]);
                Assert.Contains("Pressure_High_Timing : TON;", st);
                // Outer and inner IF use limit 10.5 and limit minus hysteresis, 10.5 − 0.5 = 10.0.
                Assert.Contains("IF Pressure01>10.5 THEN ", st);
                Assert.Contains("   IF Pressure01>10.0 THEN ", st);
                // The first slot contributes its comparison state flag, the BOOL Level_Low its own
                // value, combined with AND.
                Assert.Contains("Pressure_High_FunctionState := Pressure_High_Pressure01_State AND Level_Low;", st);
                Assert.Contains("Pressure_High_Timing(IN:= Pressure_High_FunctionState , PT:= T#5s);", st);
                Assert.Contains("Pressure_High := Pressure_High_Timing.Q;", st);
                // Pump_Stop's DTT condition comes out negated.
                Assert.Contains("Manual_Stop := NOT Pump_Stop;", st);
                Assert.Contains(st, l => l.StartsWith("IF Reset_Pump THEN "));
                Assert.Contains("   Pump_Off_Flag_S := TRUE;", st);
                // The count is compared with the effect's XooM value of 1.
                Assert.Contains("IF Pump_Off_Counter >= 1 THEN    (* XooM := 1*)", st);
                Assert.Contains("Pump_Run := NOT Pump_Off;", st);

                string io = pp.GetVariableIODefinition();
                Assert.StartsWith("VAR_GLOBAL", io);
                Assert.Contains("Pressure01 AT %IPT-100 : REAL;", io);
                Assert.Contains("Pump_Run AT %QP-1 : BOOL;", io);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PostProcessor_DeclaresSharedOutputOnceAndKeepsLimitDecimals()
        {
            ImportAll();
            var repo = BuildChart(new List<string>());
            var c1 = (Cause)repo.GetCauses()[0].Clone();
            // Two decimals, so the inner limit becomes 10.25 − 0.5 = 9.75.
            c1.Varlist[0].Limit = "10.25";
            repo.SaveCause(c1);
            // The effect output Pump_Run is also read by two causes.
            foreach (int i in new[] { 1, 2 })
            {
                // Manual_Stop and Reset_Pump both read the effect's output Pump_Run through their
                // second slot, joined by OR.
                var c = (Cause)repo.GetCauses()[i].Clone();
                c.Function = "OR";
                SetVar(c.Varlist[1], "Pump_Run", "P-1", "ETT", "", "", "BOOL");
                repo.SaveCause(c);
            }
            var pp = new jalvolio.Cec.PostProcessorST.PostProcessorST();
            Assert.True(pp.Initialize(new MemoryStream(Save(repo)), null, null));
            string file = Path.Combine(Path.GetTempPath(), "cec" + Guid.NewGuid().ToString("N") + ".st");
            string error = string.Empty;
            // the limits are written as ST literals under a comma-decimal locale too
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 10,25 with a comma, so the expected literals 10.25 and 9.75 show the
            // generator ignores the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.True(pp.ExecutePostProcessorST(new FileStream(file, FileMode.Create), null, ref error), error);
            }
            finally
            {
                // Restored even when generation fails, so other tests keep the original culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            string[] st = File.ReadAllLines(file);
            File.Delete(file);

            string io = pp.GetVariableIODefinition();
            Assert.Contains("Pump_Run AT %QP-1 : BOOL;", io);
            // Pump_Run is declared only as an output, never again as an input, even though causes
            // read it.
            Assert.DoesNotContain("%IP-1", io);
            // Two causes read Pump_Run, yet its local copy is declared once and assigned once.
            Assert.Single(st, "Pump_Run_local : BOOL;");
            Assert.Single(st, "Pump_Run_local := Pump_Run;");
            Assert.Contains("Manual_Stop := NOT Pump_Stop OR Pump_Run_local;", st);
            Assert.Contains("IF Pressure01>10.25 THEN ", st);
            Assert.Contains("   IF Pressure01>9.75 THEN ", st);
        }

        [Fact]
        public void PostProcessor_WithoutOutputStreamStillGenerates()
        {
            ImportAll();
            var pp = new jalvolio.Cec.PostProcessorST.PostProcessorST();
            Assert.True(pp.Initialize(new MemoryStream(Save(BuildChart(new List<string>()))), null, null));
            string error = string.Empty;
            Assert.True(pp.ExecutePostProcessorST(null, null, ref error), error);
            // With a null output stream the generated code is still available through
            // GetVariableSection.
            Assert.Contains("Pressure_High : BOOL;", pp.GetVariableSection());
            // a second run on the same instance gives the same code, not a repeat of it
            string variableSection = pp.GetVariableSection();
            Assert.True(pp.ExecutePostProcessorST(null, null, ref error), error);
            Assert.Equal(variableSection, pp.GetVariableSection());
        }

        [Fact]
        public void PostProcessor_DeclaresStateOfNumericInputAfterDisabledSlot()
        {
            ImportAll();
            var repo = BuildChart(new List<string>());
            var c2 = (Cause)repo.GetCauses()[1].Clone();
            // The first slot is disabled and nameless, so the numeric input sits in the second
            // slot.
            c2.Varlist[0].Enabled = false; c2.Varlist[0].VariableName = "";
            SetVar(c2.Varlist[1], "Pressure01", "PT-100", "High Level", "12", "", "REAL");
            repo.SaveCause(c2);
            // the effect's output also follows an empty slot, and a cause reads it
            var e1 = (Effect)repo.GetEffects()[0].Clone();
            e1.Varlist[0].Enabled = false; e1.Varlist[0].VariableName = "";
            SetVar(e1.Varlist[1], "Pump_Run", "P-1", "DTT", "", "", "BOOL");
            repo.SaveEffect(e1);
            var c3 = (Cause)repo.GetCauses()[2].Clone();
            SetVar(c3.Varlist[1], "Pump_Run", "P-1", "ETT", "", "", "BOOL");
            repo.SaveCause(c3);
            var pp = new jalvolio.Cec.PostProcessorST.PostProcessorST();
            Assert.True(pp.Initialize(new MemoryStream(Save(repo)), null, null));
            string error = string.Empty;
            Assert.True(pp.ExecutePostProcessorST(null, null, ref error), error);
            // The state flag is named after the cause and the variable from the second slot.
            Assert.Contains("Manual_Stop_Pressure01_State  : BOOL;", pp.GetVariableSection());
            // No declaration line starts with "_local", i.e. no local copy is built from the empty
            // name of the disabled slot.
            Assert.DoesNotContain("\n_local", pp.GetVariableSection());
            Assert.Contains("Pump_Run_local : BOOL;", pp.GetVariableSection());
        }

        [Fact]
        public void PostProcessor_RefusesStoreWithoutReset()
        {
            ImportAll();
            var repo = BuildChart(new List<string>());
            // Clearing Reset_Pump's R leaves the S on Pump_Off without a reset.
            SetIntersection(repo, 2, string.Empty);
            var pp = new jalvolio.Cec.PostProcessorST.PostProcessorST();
            Assert.True(pp.Initialize(new MemoryStream(Save(repo)), null, null));
            string error = string.Empty;
            // Initialize still succeeds; the missing reset is found only when generating, with the
            // effect's name in the error.
            Assert.False(pp.ExecutePostProcessorST(null, null, ref error));
            Assert.Contains("There is no R value to reset the S value: Pump_Off", error);
        }

        [Fact]
        public void Validation_GroupIsValidIgnoresAssignment()
        {
            ImportAll();
            var group = new Group { Name = "G1", Description = "Pumps" };
            group.IsValid = true;
            Assert.False(group.IsValid);
        }

        [Fact]
        public void Validation_RejectsBadNamesWithConfiguredMessages()
        {
            ImportAll();
            var cause = new Cause("c001", 0) { Name = "Pump" };
            IDataErrorInfo info = cause;
            // "Pump" is rejected with the configured text; "Pump_01" below passes.
            Assert.Equal("Error: The current name is invalid or to short!", info["Name"]);
            Assert.False(cause.IsValid);
            cause.Name = "Pump_01";
            Assert.Null(info["Name"]);
            // Setting IsDuplicated alone turns a valid name into an error.
            cause.IsDuplicated = true;
            Assert.Equal("Error: The current name already exist!", info["Name"]);
            // A name of only whitespace counts as missing, not as invalid.
            cause.Name = " ";
            Assert.Equal("Error: Value is missing!", info["Name"]);
            // The timing only has to match while a time function is chosen.
            cause.Timing = "5 seconds";
            Assert.Null(info["Timing"]);
            cause.TimeFunction = "TON";
            Assert.Equal("Error: The value is invalid!", info["Timing"]);

            // Without a configuration entry the built-in pattern applies.
            IDataErrorInfo group = new Group { Name = "G1", Description = "Pumps" };
            Assert.NotNull(group["Name"]);
            Assert.Null(group["Description"]);

            // The same lowercase name is rejected in GLOBAL scope and accepted once the scope is
            // INTERNAL.
            IDataErrorInfo iec = new IecVariable { Id = "v0001", CecName = "lowercase1", Scope = "GLOBAL", RefList = new List<IRefTag>() };
            Assert.NotNull(iec["CecName"]);
            ((IecVariable)iec).Scope = "INTERNAL";
            Assert.Null(iec["CecName"]);
        }

        [Fact]
        public void Validation_MissingFunctionWithoutDictionaryTexts()
        {
            ImportAll();
            var cause = (Cause)BuildChart(new List<string>()).GetCauses()[0].Clone();
            cause.Function = string.Empty;
            // The built-in dictionary has no Chinese texts, so nothing is loaded.
            DictionaryImporter.InitDictionary(null, "zh");
            Assert.Empty(DictionaryImporter.ConfigDictionary);
            // Even with the dictionary empty the validator yields the English text for a missing
            // function.
            Assert.Equal("Error: Value is missing!", ((IDataErrorInfo)cause)["Function"]);
            Assert.False(cause.IsValid);
        }

        [Fact]
        public void Dictionary_KeepsEntriesAfterOneWithoutTheLanguage()
        {
            // The second entry lacks an English value; the check is that the entry after it is
            // still loaded.
            string xml = "<app><guidictionary>" +
                "<entry key='lbl00001'><value lang='en'>Cause</value><value lang='de'>Ursache</value></entry>" +
                "<entry key='lbl00002'><value lang='de'>Nur deutsch</value></entry>" +
                "<entry key='tbxval00002'><value lang='en'>Error: Value is missing!</value></entry>" +
                "</guidictionary></app>";
            DictionaryImporter.InitDictionary(new MemoryStream(Encoding.UTF8.GetBytes(xml)), "en");
            Assert.Equal("Cause", DictionaryImporter.ConfigDictionary["lbl00001"]);
            Assert.Equal("Error: Value is missing!", DictionaryImporter.ConfigDictionary["tbxval00002"]);
        }

        [Fact]
        public void DeleteThenInsertCause_KeepsItsIntersections()
        {
            ImportAll();
            var repo = BuildChart(new List<string>());
            // The copy is taken before deleting, so it stays usable after the cause leaves the
            // repository.
            var cause = new Cause((Cause)repo.GetCauses()[1]);
            var row = (RowIntersection)repo.GetIntersections()[1].Clone();

            repo.DeleteCause(1);
            Assert.Equal(new[] { "Pressure_High", "Reset_Pump" }, repo.GetCauses().Select(c => c.Name));
            // After deleting row 1 the rows shift up, so row 1 now holds Reset_Pump's R.
            Assert.Equal("R", repo.GetIntersections()[1].CurrentIntersectionList[0].IntersectionValue);

            // Reinserting the copied cause with its copied row puts it back at position 1 with its
            // S intersection.
            repo.InsertCause(new Cause(cause), new RowIntersection(row), false);
            Assert.Equal(new[] { "Pressure_High", "Manual_Stop", "Reset_Pump" }, repo.GetCauses().Select(c => c.Name));
            var restored = repo.GetIntersections()[1];
            Assert.Equal(1, restored.Vieworder);
            Assert.Equal("S", restored.CurrentIntersectionList[0].IntersectionValue);
            Assert.Equal("Manual_Stop", restored.CurrentIntersectionList[0].CauseNameRef);
            repo.CheckAllCRC();
            // The restored intersection passes verification after the CRC check over the
            // repository.
            Assert.True(repo.VerifyIntersection(restored.CurrentIntersectionList[0]));
        }

        [Fact]
        public void NewChart_SkipsFrameworkVariableWithoutIecName()
        {
            ImportAll();
            // A framework variable without an IEC name is put first in the list.
            VariableImporter.FrameVars.Insert(0, new FrameworkVariable { IecName = null, Datatype = "BOOL" });
            var repo = new Repository("OPC/Main/");
            Assert.True(repo.NewCecChart());
            // The nameless entry is skipped, so Pressure01 is not taken for a conflict.
            Assert.False(repo.GetIecVariables().Single(v => v.IecName == "Pressure01").IsConflict);
        }

        [Fact]
        public void RepositoryWithoutOpcPath_SavesRenamedCause()
        {
            ImportAll();
            var repo = new Repository();
            Assert.True(repo.NewCecChart());
            repo.AddNewCause();
            var cause = (Cause)repo.GetCauses()[0].Clone();
            cause.Name = "Pressure_High";
            repo.SaveCause(cause);
            // Without an OPC path the cause's OpcPathName is just its name.
            Assert.Equal("Pressure_High", repo.GetIecVariables().Single(v => v.CecName == "Pressure_High").OpcPathName);
        }

        [Fact]
        public void OpenChart_MarksConflictWithFrameworkVariables()
        {
            ImportAll();
            byte[] chart = Save(BuildChart(new List<string>()));
            // Every REAL in variables.xml becomes BOOL, so Pressure01 no longer matches its REAL
            // type in the saved chart.
            string changed = File.ReadAllText(DataFile("variables.xml")).Replace("datatype=\"REAL\"", "datatype=\"BOOL\"");
            VariableImporter.InitFrameworkVariables(new MemoryStream(Encoding.UTF8.GetBytes(changed)), false);

            var events = new List<string>();
            var repo = Open(chart, events);

            // The conflict is both reported as a message and flagged on the variable.
            Assert.Contains("Conflict in variable: Pressure01", events);
            Assert.True(repo.GetIecVariables().Single(v => v.CecName == "Pressure01").IsConflict);
            // The cause tag that used the conflicting variable is cleared to the null string.
            Assert.Equal("[null]", repo.GetCauses()[0].Varlist[0].VariableName);
        }
    }
}
