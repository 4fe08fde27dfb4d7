/*
 * Bundles every configuration list and the static constants into one instance whose properties
 * match the static collections that ConfigImporter fills. Each member is a plain settable
 * property, so nothing is created, copied or checked here, and any member stays null until it is
 * assigned.
 */
using System.Collections.Generic;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Configuration
{
    public class AllConfigEntries : IAllConfigEntries
    {
        #region IConfigEntries Members

        public List<IConfigEntryDataType> ConfigDataTypes { get; set; }

        public List<IConfigEntryActCond> ConfigActConds { get; set; }

        public List<IConfigEntryScope> ConfigScopes { get; set; }

        public List<IConfigEntryFunction> ConfigFunctions { get; set; }

        public List<IConfigEntryTimeFunction> ConfigTimeFunctions { get; set; }

        public List<IConfigEntryIntersectionValue> ConfigIntersectionValues { get; set; }

        public IConfigEntryStaticConstants ConfigStaticConstants { get; set; }

        public List<IValidationEntry> ValidationEntries { get; set; }

        #endregion
    }
}
