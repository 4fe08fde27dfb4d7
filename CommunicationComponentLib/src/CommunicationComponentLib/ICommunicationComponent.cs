using DataAnalyserLib;
using System;
using System.Collections.Generic;

namespace CommunicationComponentLib
{
    /// <summary>
    /// Signature of both list events; args hold the variable list, with or without values.
    /// </summary>
    public delegate void MessageListEventHandler(Object sender, MessageEventListArgs args);
    public interface ICommunicationComponent
    {
        /// <summary>
        /// Initializing Communication Component, query registy for necessary path
        /// </summary>
        /// <returns>-true: if initialize successfully, -false: if initialize not successfully</returns>
        Boolean InitOnlineServer();

        /// <summary>
        /// Requesting VariablesList from runtime system
        /// </summary>
        /// <returns>-true: requesting successfully, -false: requesting not successfully</returns>
        bool RequestVariablesList();

        /// <summary>
        /// Takes effect only when a new session is opened.
        /// </summary>
        void SetConnectionName(string connectionName);

        List<string> GetConnectionList();

        event MessageListEventHandler SendIVariableList;
        event MessageListEventHandler SendIVariableListWithValues;

        /// <summary>
        /// Ends continuous or thread polling; does not close the session.
        /// </summary>
        void Stop();

        /// <summary>
        /// Wait in milliseconds between requests of the continuous mode.
        /// </summary>
        void SetUpdateInterval(int updateInterval);

        /// <summary>
        /// Adding new variable to signal list
        /// </summary>
        /// <param name="NewVariable">variable, which will be added to signal list</param>
        /// <returns>-true: adding successfully</returns>
        bool AddVariableToSignalList(IVariable NewVariable);

        /// <summary>
        /// Removing variable from signal list
        /// </summary>
        /// <param name="NewVariable">variable, which will be removed to signal list</param>
        /// <returns>-true: removing successfully</returns>
        bool RemoveVariableFromSignalList(IVariable NewVariable);
      
        /// <summary>
        /// Clear signal list
        /// </summary>
        void ClearSignalList();

        /// <summary>
        /// Requesting values of Variables from signal list, directed by Thread(Only 1 time requesting)
        /// </summary>
        /// <param name="VarList">list of variables</param>
        void GetValuesVariablesFromSignalListT(List<IVariable> VarList);

        /// <summary>
        /// Requesting values of Variables from signal list, for only 1 time
        /// </summary>
        /// <param name="SignalList">List of variables</param>
        void GetValuesVariablesFromSignalListSync(List<IVariable> SignalList);

        /// <summary>
        /// Requesting values of Variables from signal list, directed by AutoResetEvent(continuous requesting)
        /// </summary>
        /// <param name="SignalList">list of variables</param>
        void GetValuesVariablesFromSignalListARE(List<IVariable> SignalList);
    }
}
