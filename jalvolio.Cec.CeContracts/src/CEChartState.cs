/*
 * Chart states as enum values; ST_UNDEFINED is 0, the default for an unset field.
 */
namespace jalvolio.Cec.CeContracts
{
    public enum CEChartState
    {
        ST_UNDEFINED,
        ST_INVALID,
        ST_CHANGED_MODE,
        ST_READONLY_MODE,
        ST_ONLINE_MODE,
        ST_EDIT_MODE,
    }
}
