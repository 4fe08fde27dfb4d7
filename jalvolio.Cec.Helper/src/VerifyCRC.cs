using jalvolio.Cec.Configuration;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Integrity check run before the editor starts: every entry of the built-in configuration
    /// (InternalConfigData) must carry the CRC of its text.
    /// </summary>
    public static class VerifyCRC
    {
        /// <summary>
        /// Throws WrongCrcException when the built-in configuration can't be read or one of its
        /// CRCs does not match.
        /// </summary>
        public static void Verify()
        {
            string message;
            if (!ConfigImporter.InitConfiguration(null, out message))
            {
                throw new WrongCrcException("InternalConfigData", message);
            }

            AllConfigEntries entries = new AllConfigEntries
            {
                ConfigDataTypes = ConfigImporter.ConfigDataTypes,
                ConfigActConds = ConfigImporter.ConfigActConds,
                ConfigScopes = ConfigImporter.ConfigScopes,
                ConfigFunctions = ConfigImporter.ConfigFunctions,
                ConfigTimeFunctions = ConfigImporter.ConfigTimeFunctions,
                ConfigIntersectionValues = ConfigImporter.ConfigIntersectionValues,
                ConfigStaticConstants = ConfigImporter.ConfigStaticConstants,
                ValidationEntries = ConfigImporter.ValidationEntries
            };
            if (!IntegrityChecker.CheckCeConfigEntries(entries))
            {
                throw new WrongCrcException("InternalConfigData", "configuration");
            }
        }
    }
}
