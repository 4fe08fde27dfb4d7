using NsPIVEditor;
using Xunit;

namespace Jalvolio.Tests
{
    // Only the plain variable list of the PIV editor; the editor control itself is WPF.
    public class PIVEditorTests
    {
        private static IoVariablesList ListOf(params string[] names)
        {
            IoVariablesList list = new IoVariablesList();
            foreach (string name in names)
            {
                list.Add(new IoVariable { Name = name });
            }
            return list;
        }

        [Fact]
        public void AddNewIoVar_GivesUniqueValidNameSoNextAddIsAllowed()
        {
            IoVariablesList list = ListOf("VAR1", "MOTOR");
            list.AddNewIoVar(list);
            list.AddNewIoVar(list);

            Assert.Equal("VAR2", list[2].Name);
            Assert.Equal("VAR3", list[3].Name);
            Assert.True(list.IsValid);
        }

        [Fact]
        public void IsValid_FailsOnDuplicateIgnoringCaseOrBadIdentifier()
        {
            Assert.False(ListOf("MOTOR", "motor").IsValid);
            Assert.False(ListOf("MOTOR", "1PUMP").IsValid);
            IoVariablesList list = ListOf("MOTOR", "PUMP");
            Assert.True(list.IsUniqueIdentifier("pump", list[1]));
            Assert.False(list.IsUniqueIdentifier("pump", list[0]));
        }

        [Fact]
        public void GetVariableByNameAndRemoveIoVar_FindIgnoringCase()
        {
            IoVariablesList list = ListOf("MOTOR", "PUMP");
            Assert.Same(list[1], list.GetVariableByName("Pump"));
            Assert.Null(list.GetVariableByName("VALVE"));

            list.RemoveIoVar("motor");
            list.RemoveIoVar("VALVE");

            Assert.Single(list);
            Assert.Equal("PUMP", list[0].Name);
        }
    }
}
