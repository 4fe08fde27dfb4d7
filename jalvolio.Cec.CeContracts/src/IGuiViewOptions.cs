/*
 * Four display switches: show PID and show description, once for effects and once for causes.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public interface IGuiViewOptions:ICloneable
    {
        bool ShowEffectPid { get; set; }
        bool ShowEffectDescription { get; set; }
        bool ShowCausePid { get; set; }
        bool ShowCauseDescription { get; set; }
    }
}
