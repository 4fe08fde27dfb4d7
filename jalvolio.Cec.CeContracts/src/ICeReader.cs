using System;
using System.Collections.Generic;
using System.IO;

namespace jalvolio.Cec.CeContracts
{
    /// <summary>
    /// Reads a chart from a stream; SetSource must be called before the getters.
    /// </summary>
    public interface ICeReader
    {
        /// <summary>
        /// Should be checked before reading.
        /// </summary>
        bool IsInit { get; }

        //! returns all CEC-Causes
        List<ICEObject> GetAllCauses();
        //! returns all CEC-Effects
        List<ICEObject> GetAllEffects();        
        //! returns all Intersections
        List<IRowIntersection> GetAllIntersections();
        //! returns all Variables
        List<IIecVariable> GetAllIecVariables();
        //! returns the CE Information Object
        ICEInformation GetCeInformation();
        //! returns the Gui Options Object
        IGuiViewOptions GetGuiViewOptions();
        //! returns all Groups for Causes and Effects
        List<IGroup> GetAllGroups();
		//! returns all Matrix Configs
		IAllConfigEntries GetAllConfigEntries();
        //! set the source file to process
        void SetSource(Stream stream);
    }
}
