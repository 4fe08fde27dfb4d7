using System.Collections.Generic;
using System.IO;

namespace jalvolio.Cec.CeContracts
{
    /// <summary>
    /// Writes a whole chart in one call; SetTarget must come first.
    /// </summary>
    public interface ICeWriter
    {
        /// <summary>
        /// Should be checked before saving.
        /// </summary>
        bool IsInit { get; }

        //! save all the data to a CE-file-like structure        
        bool SaveAllData(
            ICEInformation ceinfo,
            List<ICEObject> causes,
            List<ICEObject> effects,
            List<IRowIntersection> rowintersecs,
            List<IIecVariable> iecVariables,
            List<IGroup> groups,
            IGuiViewOptions guiviewoptions,
			IAllConfigEntries allConfigEntries);
        //! set the target file
        void SetTarget(Stream stream);

    }
}
