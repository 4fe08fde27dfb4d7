/*
 * Declares what a hosting application can call on the cause-and-effect editor control and which
 * events it gets back. The host starts with Initialize, passing the job folder path and two XML
 * streams, then drives file, mode, editing and filter operations. Most actions come with a Can
 * query of matching name, so the host can ask before it acts.
 */
namespace jalvolio.Cec.CeEditorControl
{
    using System;
    using System.IO;
    using System.Windows;


    /// <summary>
    /// Contract of the CE editor user control towards its hosting application.
    /// </summary>
    public interface ICeEditorUserContol
    {

        /// <param name="opcMainPath">current measurement job folder</param>
        /// <param name="configList">ConfigurationList.xml</param>
        /// <param name="varList">MeasuringTaskPropertiesSchema.xml</param>
        bool Initialize(string opcMainPath, Stream configList, Stream varList);


        /// <seealso cref="SaveCEC(string filePath)"/>
        void OpenCEC(string filename);

        /// <summary>
        /// Only a getter is declared, so the host can read this flag but never set it.
        /// </summary>
        bool IsWrongCRC { get; }

        /// <seealso cref="OpenCEC(string filename)"/>
        void SaveCEC(string filePath);

        bool CanSetEditMode();

        void NewCEC();

        /// <summary>
        /// The online values arrive as one string, and the implementing control parses it.
        /// </summary>
        void UpdateOnlineValues(string onlineValues);

        void SetReadOnlyMode();



        void FilterOff();

        void FilterOn();

        #region - Commands -

        #region - Commands for working with Files

        void CloseCEC();

        /// <seealso cref="SetEditMode()"/>
        void SetOnlineMode();

        bool CanCloseCEC();

        #endregion

        #region - Commands for operating in EditMode

        void Cut();
        /// <summary>
        /// Cut and RequestCut are separate calls, each with its own Can query.
        /// </summary>
        void RequestCut();

        void Paste();

        void Copy();

        void UnDo();

        void ReDo();

        void AddNewCause();


        void InsertCause();

        void AddNewEffect();

        void InsertEffect();

        void DeleteEffect();

        void CrackCRC();

        #endregion
       

        bool CanOpenCEC();

        bool CanNewCEC();

        bool CanSaveCEC();

        bool CanUnDo();

        bool CanReDo();

        bool CanAddNewCause();
        bool CanInsertCause();
        bool CanRequestDeleteCause();
        bool CanDeleteCause();

        bool CanAddNewEffect();
        bool CanInsertEffect();
        bool CanDeleteEffect();

        bool CanCopy();

        bool CanPaste();

        bool CanCut();

        bool CanRequestCut();

        bool CanFilterOff();

        bool CanFilterOn();

        bool CanRequestDeleteEffect();

        bool CanCrackCRC();

        bool CanSetOnlineMode();

        bool CanSetReadOnlyMode();

        /// <summary>
        /// Reports changed data rather than whether an action is allowed.
        /// </summary>
        bool IsDataChanged();

        void SetEditMode();

        void DeleteCause();

        void RequestDeleteCause();

        void RequestDeleteEffect();

        #endregion

        // MessageForFramework uses dedicated CeEditorMessageEventArgs class
        #region - - - - session Events - - - - -

        event EventHandler<CeEditorMessageEventArgs> MessageForFramework;

        /// <summary>
        /// Uses the same CeEditorMessageEventArgs type as MessageForFramework, so one handler
        /// signature fits both events.
        /// </summary>
        event EventHandler<CeEditorMessageEventArgs> OnlineVariableRange;

        #endregion


    }
}
