using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Repository events of the chart information and the view options.
    /// </summary>
    public class CEInformationSavedEventArgs : EventArgs
    {
        /// <summary>
        /// Both the new and the old information are carried, so a handler can compare them or
        /// restore the old state.
        /// </summary>
        public CEInformationSavedEventArgs(ICEInformation newInformation, ICEInformation oldInformation, bool isUndoRedo)
        {
            NewInformation = newInformation;
            OldInformation = oldInformation;
            // Stored as IsUndRedo, the name handlers read.
            IsUndRedo = isUndoRedo;
        }

        public ICEInformation NewInformation { get; private set; }

        public ICEInformation OldInformation { get; private set; }

        /// <summary>
        /// True when the save came from an undo or redo step rather than a direct edit.
        /// </summary>
        public bool IsUndRedo { get; private set; }
    }

    /// <summary>
    /// Carries no data; raising the event is the whole message.
    /// </summary>
    public class CEInformationVerifiedEventArgs : EventArgs
    {
    }

    public class GuiViewOptionsSavedEventArgs : EventArgs
    {
        public GuiViewOptionsSavedEventArgs(IGuiViewOptions viewOptions)
        {
            ViewOptions = viewOptions;
        }

        /// <summary>
        /// The options as they were when the save event was raised.
        /// </summary>
        public IGuiViewOptions ViewOptions { get; private set; }
    }
}
