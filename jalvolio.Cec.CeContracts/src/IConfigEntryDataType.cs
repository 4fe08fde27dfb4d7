/*
 * Configuration entry for a data type: id, value, a flag that marks boolean types, group and CRC.
 */
namespace jalvolio.Cec.CeContracts
{ 
   public interface IConfigEntryDataType
    {
        string Id { get; set; }

        string DatatypeValue { get; set; }
		
		bool IsBooleanDataType { get; set; }
		
        string Group { get; set; }

        string CRC { get; set; }

        string ToString();

    }
   
}
