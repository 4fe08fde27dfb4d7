/*
 * Contract for the controller behind the chart editor. It holds the cause, effect and intersection
 * view models and raises IntersectionViewUpdate. Each editing, clipboard, undo/redo and file
 * action is paired with a bool Can method, which is the shape an ICommand CanExecute check uses.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace jalvolio.Cec.CeContracts
{
    public interface ICeEditorVmController
    {
        #region -------------------- init --------------------
        IAllCausesViewModel AllCausesVm { get; set; }
        IAllEffectsViewModel AllEffectsVm { get; set; }
        IAllIntersectionsViewModel AllIntersectionsVm { get; set; }
        event EventHandler<IntersectionViewUpdateEventArgs> IntersectionViewUpdate;
        /// <summary>
        /// Dispose is declared here instead of coming from IDisposable, so a using statement cannot
        /// call it on this interface.
        /// </summary>
        void Dispose();

        #endregion

        #region -------------------- commands --------------------

        // add to data
        void AddNewCause();
        bool CanAddNewCause();
        void AddNewEffect();
        bool CanAddNewEffect();

        // delete from data
        void DeleteCause(bool iscut);
        bool CanDeleteCause();
        /// <summary>
        /// The iscut argument comes from the caller and marks whether the delete is part of a cut.
        /// </summary>
        void DeleteEffect(bool iscut);
        bool CanDeleteEffect();

        // insert into data
        void InsertNewCause();
        bool CanInsertNewCause();
        void InsertNewEffect();
        bool CanInsertNewEffect();

        #region -------------------- clipboard --------------------

        /// <summary>
        /// Copy and Cut receive the object to act on, but Paste takes no argument, so the pasted
        /// item must be state held by the controller between the calls.
        /// </summary>
        void Copy(ICEObjectViewModel currentObject);
        bool CanCopy();

        void Cut(ICEObjectViewModel currentObject);
        bool CanCut();

        void Paste();
        bool CanPaste();

        #endregion

        #region -------------------- redo/undo --------------------

        void Redo();
        bool CanRedo();

        void Undo();
        bool CanUndo();

        #endregion

        // chart operations
        void CloseCEC();
        bool CanCloseCEC();

        void NewCEC();
        bool CanNewCEC();

        /// <summary>
        /// The file actions take a Stream from the caller instead of a path, so the caller decides
        /// where the chart is read from or written to.
        /// </summary>
        void OpenCEC(System.IO.Stream strean);
        bool CanOpenCEC();

        void SaveCEC(System.IO.Stream strean);
        bool CanSaveCEC();

        void SaveAsCEC(System.IO.Stream stream);
        bool CanSaveAsCEC();

        #endregion


    }
}
