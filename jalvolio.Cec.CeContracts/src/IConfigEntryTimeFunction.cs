/*
 * Time-function counterpart of the function entry: id, value, IsSynchronize flag and CRC.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IConfigEntryTimeFunction
    {
        string Id { get; set; }

        string TimeFunctionValue { get; set; }

        bool IsSynchronize { get; set; }

        string CRC { get; set; }

        string ToString();

    }

}
