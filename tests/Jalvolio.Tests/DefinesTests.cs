using Jalvolio.PowerMap;
using Xunit;

namespace Jalvolio.Tests
{
    public class DefinesTests
    {
        [Theory]
        [InlineData("0x1A", 26)]
        [InlineData("16#1a", 26)]
        [InlineData("8#17", 15)]
        [InlineData("017", 15)]
        [InlineData("2#101", 5)]
        [InlineData("-0x10", -16)]
        [InlineData("42", 42)]
        public void ConvertToDecimal_ReadsEachNumberForm(string text, long expected)
        {
            Assert.Equal(expected, Defines.ConvertToDecimal(text));
        }

        [Fact]
        public void ConvertToDecimal_BadDigitGivesFailureValue()
        {
            // The failure value is 2^32, one above the largest unsigned 32-bit number.
            Assert.Equal(4294967296L, Defines.ConvertToDecimal("0x1G"));
        }

        [Fact]
        public void EvaluateFormula_AddsNodeIdOnEitherSide()
        {
            Assert.Equal(0x180 + 5, Defines.EvaluateFormula("$NODEID+0x180", 5));
            Assert.Equal(0x200 + 3, Defines.EvaluateFormula("0x200 + $NODEID", 3));
            // A formula without $NODEID is read as a plain number, and the node id is ignored.
            Assert.Equal(0x181, Defines.EvaluateFormula("0x181", 7));
            // Only $NODEID plus a number is evaluated; any other sum gives -1.
            Assert.Equal(-1, Defines.EvaluateFormula("0x100+0x80", 7));
            Assert.Equal(-1, Defines.EvaluateFormula("$NODEID+0xZZ", 7));
        }

        [Fact]
        public void GetIOSectionByDefaultValue_SplitsIndexAndSubIndex()
        {
            // PDO mapping entries: index (4 digits), sub-index (2), bit length (2)
            Assert.Equal("6000sub1", Defines.GetIOSectionByDefaultValue("0x60000108"));
            // Sub-index digits are kept as written: 0x12 becomes sub12, not sub18.
            Assert.Equal("6200sub12", Defines.GetIOSectionByDefaultValue("0x62001208"));
            // Sub-index 00 yields the bare index with no "sub" part.
            Assert.Equal("6000", Defines.GetIOSectionByDefaultValue("0x60000008"));
            Assert.Equal("", Defines.GetIOSectionByDefaultValue("0x0"));
        }
    }
}
