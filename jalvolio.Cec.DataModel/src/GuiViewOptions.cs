using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
    /// <summary>
    /// Column options of the chart view (P&amp;ID and description columns of causes and effects).
    /// </summary>
    public class GuiViewOptions : IGuiViewOptions, ICloneable
    {
        public bool ShowEffectPid { get; set; }

        public bool ShowEffectDescription { get; set; }

        public bool ShowCausePid { get; set; }

        public bool ShowCauseDescription { get; set; }

        public Object Clone()
        {
            return new GuiViewOptions
            {
                ShowEffectPid = ShowEffectPid,
                ShowEffectDescription = ShowEffectDescription,
                ShowCausePid = ShowCausePid,
                ShowCauseDescription = ShowCauseDescription
            };
        }
    }
}
