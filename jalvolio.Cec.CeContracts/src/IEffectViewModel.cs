/*
 * Effect view model contract; like the cause one, it declares only InitIecVars.
 */
using System;
using System.Xml.Serialization;

namespace jalvolio.Cec.CeContracts
{
    public interface IEffectViewModel:ICloneable
    {
        void InitIecVars();
    }
}
