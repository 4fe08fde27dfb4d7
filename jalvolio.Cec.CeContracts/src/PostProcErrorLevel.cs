/*
 * Severity levels; NO_ERROR is 0, the default, and each later member has the next integer value.
 */
namespace jalvolio.Cec.CeContracts
{
    public enum PostProcErrorLevel
    {
        NO_ERROR,
        POSTPROCESSOR_EXCEPTION,
        WARNING,
        ERROR,
        CRITICAL,
    }
}
