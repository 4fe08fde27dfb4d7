/*
 * Lists the kinds of messages the presentation can raise: edited, saved, canceled, added,
 * inserted, deleted and verify states for causes, effects, intersections, CE information,
 * groupings, OPC and IEC variables and view options, plus general data, command and help events.
 */
using jalvolio.Cec.Configuration;

namespace jalvolio.Cec.ViewModel
{
    /// <summary>
    /// Contains all messages in the presentation
    /// </summary>
    public enum ViewModelMessages
    {
        /// <summary>
        /// Members take implicit values from zero in declaration order, so inserting or reordering
        /// entries changes their numbers.
        /// </summary>
        WrongCRC,
        CauseDeleted,
        CauseEdited,
        CauseSaved,
        CauseVerified,
        CauseDoVerify,
        CauseSavedUndoRedo,
        CauseAdded,
        CauseInserted,
        CauseCanceled,
        EffectVerified,
        EffectDoVerify,
        EffectAdded,
        EffectInserted,
        EffectDeleted,
        EffectSaved,
        EffectSavedUndoRedo,
        EffectEdited,
        EffectCanceled,
        IntersectionEdited,
        IntersectionChanged,
        IntersectionSavedUndoRedo,
        IntersectionSaved,
        IntersectionCanceled,
        IntersectionVerified,
        IntersectionDoVerify,
        CEInformationCanceled,
        CEInformationSaved,
        CEInformationSavedUndoRedo,
        CEInformationDoVerify,
        CEInformationVerified,
        GroupingCanceled,
        GroupingSaved,
        GroupingAdded,
        OpcVarCanceled,
        OpcVarSaved,
        IecVarCanceled,
        IecVarSaved,
        IecVarAdded,
        GuiViewOptionsSaved,
        GuiViewOptionsCanceled,
        DataChanged,
        CommandStart,
        CommandEnd,
        HelpCalled
    }
}
