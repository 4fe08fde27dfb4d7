/*
 * Bundles a chart's configuration entries: one list for each entry kind, plus the validation
 * entries. The static constants are a single object rather than a list. Every member has a setter,
 * so a whole list can be replaced at once.
 */
using System.Collections.Generic;

namespace jalvolio.Cec.CeContracts
{
    public interface IAllConfigEntries
    {
        List<IConfigEntryDataType> ConfigDataTypes { get; set; }
        List<IConfigEntryActCond> ConfigActConds { get; set; }
        List<IConfigEntryScope> ConfigScopes { get; set; }
        List<IConfigEntryFunction> ConfigFunctions { get; set; }
        List<IConfigEntryTimeFunction> ConfigTimeFunctions { get; set; }
        List<IConfigEntryIntersectionValue> ConfigIntersectionValues { get; set; }
        IConfigEntryStaticConstants ConfigStaticConstants { get; set; }
        List<IValidationEntry> ValidationEntries { get; set; }
    }
}
