/*
 * View model over the display options. It holds current and old IGuiViewOptions instances, the
 * four show flags for binding, and a read-only mode flag.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public interface IGuiViewOptionsViewModel:ICloneable
    {
        #region -------------------- properties --------------------

        IGuiViewOptions CurrentViewOptions { get; set; }
        IGuiViewOptions OldViewOptions { get; set; }

        bool ShowEffectPid { get; set; }
        bool ShowCausePid { get; set; }
        bool ShowEffectDescription { get; set; }
        bool ShowCauseDescription { get; set; }

        bool IsReadOnlyMode { get; set; }

        #endregion
    }
}
