using System.Collections;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
    /// <summary>
    /// Interface that prepares a plugin use to edit a fieldbus configuration file.
    /// </summary>
    public interface IOEMPlugin
    {
        /// <summary>
        /// Must be called before any other member, with the network and the internal id of the
        /// device to edit.
        /// </summary>
        void Initialize(IFieldBus fieldbus, int nInternalIDofDevice);

        void ResizeCtrl(int Width, int Hight);

        void Save();

        void UpdateView(string index);

        void Close();

        ArrayList GetSupportedBusProtocol();

        void UpdateViewCallThread();

        /// <summary>
        /// The index last edited in another tab, so this view can update to match it.
        /// </summary>
        string LastChangedIndexFromOtherTab { get; set; }
    }
}
