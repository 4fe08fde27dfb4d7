/*
 * Cause view model contract; it declares only InitIecVars, besides Clone.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public interface ICauseViewModel:ICloneable
    {
        void InitIecVars();
    }
}
