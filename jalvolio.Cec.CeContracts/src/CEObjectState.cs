namespace jalvolio.Cec.CeContracts
{
    /// <summary>
    /// Per-object states; ST_UNDEFINED is the default for an unset field.
    /// </summary>
    public enum CEObjectState
    {
        ST_UNDEFINED,
        //only after for new elements
        ST_CHANGED,
        //valid but namings or values not for boolean vars
        ST_INVALID,
        //objects are validated (bound and complete)
        ST_VERIFIED,
        ST_VERIFIED_EMPTY,
    }
}
