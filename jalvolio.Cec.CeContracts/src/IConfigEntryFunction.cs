/*
 * Configuration entry for a function value, with an IsSynchronize flag and a CRC.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IConfigEntryFunction
    {
        string Id { get; set; }

        string FunctionValue { get; set; }

        bool IsSynchronize { get; set; }

        string CRC { get; set; }

        string ToString();

    }

}
