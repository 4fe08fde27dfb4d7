/*
 * Tests for PIVSerialize that load a sample plant file, query its variables and tool columns,
 * check errors for missing or malformed input, and check that added variables survive a save and
 * reload. Each test that saves works on a temporary copy of the sample, so the shared data file
 * stays unchanged.
 */
using System.IO;
using Jalvolio.OpenPCS.PIVEditor.PIVSerializing;
using Xunit;

namespace Jalvolio.Tests
{
    public class PivSerializeTests
    {
        /// <summary>
        /// Copies Data/Piv/plant.piv from the working directory to a new random temp path. The copy
        /// is not deleted afterwards.
        /// </summary>
        private static string CopyOfPlant()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".piv");
            File.Copy(Path.Combine("Data", "Piv", "plant.piv"), file);
            return file;
        }

        [Fact]
        public void LoadFile_ReadsVariablesAndTheirTools()
        {
            var piv = new PIVSerialize();
            piv.LoadFile(CopyOfPlant());

            Assert.Equal(2, piv.GetVariablesCount());
            // Variables are addressed by 1-based index. The expected text joins the stored fields
            // with '|' and ends with a trailing separator.
            Assert.Equal("Plant.Pump1.Run|VT_BOOL|RW|pump on|", piv.GetVarByName("Variable", "", 1));
            Assert.Equal("PumpRun|BOOL|", piv.GetOpenPCSByName(1));
            Assert.Equal("CANopen", piv.GetBusTypeForVariable(2));
            Assert.Equal("Plant.Tank.Level", piv.GetAdressByOpenPCSName("tanklevel"));
            Assert.Equal("OPC", piv.GetNetworkTypeValue());
            Assert.Equal(2, piv.GetToolCols());
            // Column widths take a 0-based index, unlike the variable getters.
            Assert.Equal(120, piv.GetColumnWidth(0));
        }

        [Fact]
        public void LoadFile_MissingOrMalformedFile_Throws()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".piv");
            Assert.Throws<FileNotFoundException>(() => new PIVSerialize().LoadFile(file));
            // The same path is first absent and then holds truncated XML. The first case expects
            // FileNotFoundException and the second expects XmlException.
            File.WriteAllText(file, "<piv");
            Assert.Throws<System.Xml.XmlException>(() => new PIVSerialize().LoadFile(file));
        }

        [Fact]
        public void Save_ToMissingFolder_Throws()
        {
            var piv = new PIVSerialize();
            piv.LoadFile(CopyOfPlant());
            // The random folder in this path is never created, so saving cannot find the
            // directory.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "plant.piv");
            Assert.ThrowsAny<IOException>(() => piv.Save(file));
        }

        [Fact]
        public void AddVariable_IsSavedAndDuplicatesAreReported()
        {
            string file = CopyOfPlant();
            var piv = new PIVSerialize();
            piv.LoadFile(file);
            // The same "3" passed here and to both tool calls ties the tool entries to this
            // variable. After reload it appears as index 3.
            piv.AddVariable("Plant.Valve.Open|VT_BOOL|RW|valve", "3");
            piv.AddToolVariable("Logger", "ValveLog|WORD", "3");
            piv.AddToolVariable("OpenPCS", "ValveOpen|BOOL", "3");
            piv.Save(file);
            Assert.Equal(0, piv.GetMessageCount());

            var reloaded = new PIVSerialize();
            reloaded.LoadFile(file);
            Assert.Equal(3, reloaded.GetVariablesCount());
            // The uppercase lookup expects OpenPCS names to match regardless of case.
            Assert.True(reloaded.ExistVariableByName("VALVEOPEN"));
            Assert.Equal("Plant.Valve.Open", reloaded.GetAdressByOpenPCSName("ValveOpen"));
            Assert.Equal("ValveOpen|BOOL|", reloaded.GetOpenPCSByName(3));

            // an existing OPC name only rewrites its attributes
            reloaded.AddVariable("Plant.Valve.Open|VT_BOOL|R|changed", "9");
            Assert.Equal(3, reloaded.GetVariablesCount());

            reloaded.AddVariable("Plant.Valve.Close|VT_BOOL|RW|valve", "4");
            // PumpRun is already the OpenPCS name of variable 1. The save should report exactly
            // this clash and nothing for variable 5, which has no tool entry.
            reloaded.AddToolVariable("OpenPCS", "PumpRun|BOOL", "4");
            reloaded.AddVariable("Plant.Valve.Spare|VT_BOOL|RW|no tool", "5");
            reloaded.Save(file);
            Assert.Equal(1, reloaded.GetMessageCount());
            Assert.Equal("Variable 'PumpRun' is multiple defined.\n", reloaded.GetErrorMessage(0));
        }
    }
}
