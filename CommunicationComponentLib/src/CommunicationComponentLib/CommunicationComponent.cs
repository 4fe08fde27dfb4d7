/*
 * Connects to an online server, a COM object found through the registry, and opens a trace-capable
 * session for a named connection. Through that session it uploads the runtime system's variable
 * table and polls trace history values for a chosen signal list. Answers arrive asynchronously:
 * the server sends window messages to the hidden WndMsgConsumer form, whose events run the
 * upload-finished and query-finished handlers, and these raise SendIVariableList or
 * SendIVariableListWithValues. InitOnlineServer must succeed first, because opening a session
 * calls the server object it creates. The server, session and history session are static, so all
 * instances share them, and a connection interrupt clears the sessions so the next call reopens
 * them.
 */
using DataAnalyserLib;
using PadtOnlineServerLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace CommunicationComponentLib
{
    public class CommunicationComponent : ICommunicationComponent
    {
        /// <summary>
        /// Both events start with an empty delegate, so they are non-null even when nothing has
        /// subscribed.
        /// </summary>
        public event MessageListEventHandler SendIVariableList = delegate { };
        public event MessageListEventHandler SendIVariableListWithValues = delegate { };

        /// <summary>
        /// Static, so a second instance reuses or replaces the same server and sessions as the
        /// first.
        /// </summary>
        private static IPadtOnlineServer m_onlSvr;
        private static IPadtOnlineSession m_onlSession;
        private static IPadtOnlineHistStatusSession m_onlHistSession;

        /// <summary>
        /// Read only when UpdateSession opens a new session; changing it does not affect a session
        /// that is already open.
        /// </summary>
        private string strConnectionName = "Simulation";

        /// <summary>
        /// _SignalList is the caller's list; _SignalListWithValues holds deep copies that replies
        /// fill with values; _TempVariable holds a variable added during polling until the reply to
        /// query id 1 appends it.
        /// </summary>
        private List<IVariable> _SignalList;
        private List<IVariable> _SignalListWithValues;
        private IVariable _TempVariable;

        /// <summary>
        /// Only ThreadWithSet takes this lock, around its GetRange call.
        /// </summary>
        private object thisLock = new Object();
        /// <summary>
        /// Volatile so polling threads see Stop's write; AddVariableToSignalList also reads it to
        /// decide whether a pending copy is needed.
        /// </summary>
        private volatile bool _Start;
        /// <summary>
        /// Time base for replies: a server timestamp T becomes _AbsDateTime plus (T -
        /// _TimestampOfFirstPacket) * 10 ticks, so server times are counted in microseconds. Both
        /// are reset when query id 9 is sent.
        /// </summary>
        private static DateTime _AbsDateTime;
        private static ulong _TimestampOfFirstPacket;
        private WndMsgConsumer myWndMsgConsumer;
        /// <summary>
        /// Set by each successful query reply; ThreadWithSet waits on it, so a reply ends its wait
        /// early.
        /// </summary>
        private AutoResetEvent m_SyncEvent = new AutoResetEvent(false);
        /// <summary>
        /// Newline-terminated paths of the value list, sent with every GetRange; while it is empty,
        /// the request methods send nothing.
        /// </summary>
        private string _strVarPaths;
        /// <summary>
        /// 9 marks the first query after GetReadySignalList; sending it resets the time base and
        /// moves the id to 10. 1 marks the query whose reply appends _TempVariable.
        /// </summary>
        private int _QueryId;
        /// <summary>
        /// Milliseconds ThreadWithSet waits before each request, unless a reply arrives first.
        /// </summary>
        private int _updateInterval = 200;

        /// <summary>
        /// The form's handle is first read in UpdateSession and given to the session as its notify
        /// window; the handlers wired here then run on the thread that owns that window, so that
        /// thread needs a message loop.
        /// </summary>
        public CommunicationComponent()
        {
            
            myWndMsgConsumer = new WndMsgConsumer();
            myWndMsgConsumer.NewOnlineDataAvailable += new EventHandler(wndMsgConsumer_NewOnlineDataAvailable);
            myWndMsgConsumer.VarTabUploadFinish += new MessageEventHandlerIntArg(wndMsgConsumer_VarTabUploadFinish);
            myWndMsgConsumer.ConnInterupted += new EventHandler(wndMsgConsumer_ConnInterupted);
            myWndMsgConsumer.OnHistQueryFinished += new MessageEventHandlerIntArg(myWndMsgConsumer_OnHistQueryFinished);
        }
        /// <summary>
        /// Initializing Communication Component, query registy for necessary path
        /// </summary>
        /// <returns>-true: if initialize successfully, -false: if initialize not successfully</returns>
        public bool InitOnlineServer()
        {
            // Reads the version from the default value of one HKLM key and uses it to build the
            // key whose default value holds the ini path. It then creates the server by CLSID and
            // initialises it with the connection file path. A missing key or value gives false;
            // exceptions from COM creation or Init propagate.
            Microsoft.Win32.RegistryKey key;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Registy.RegistryPathVersion);
            if (key != null)
            {
                // GetValue("") reads the key's default (unnamed) value.
                string version = (string)key.GetValue("");
                if (version != null)
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Registy.RegistryPathIniPath + version + Registy.RegistryipPathIniPath);
                    if (key != null)
                    {
                        string strPath = (string)key.GetValue("");
                        if (strPath != null)
                        {
                            // The path and file name are joined with no separator, so the stored
                            // ini path must end with one.
                            string strOnlineSvrCon = strPath + Registy.OnlSrvConPath;
                            Type type = Type.GetTypeFromCLSID(new Guid(Registy.CLSID_PadtOnlineServer));
                            // Stored in a static field, replacing any server that an earlier call
                            // created, for every instance.
                            m_onlSvr = (IPadtOnlineServer)Activator.CreateInstance(type);
                            m_onlSvr.Init(strOnlineSvrCon);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a session only when none exists, registers the form as its notify window, then
        /// polls capabilities until element 1 is non-zero. The session is kept only if that element
        /// has the tracing flag. Returns whether a usable session exists afterwards.
        /// </summary>
        private bool UpdateSession()
        {
            if (m_onlSession == null)
            {
                m_onlSession = (IPadtOnlineSession)m_onlSvr.GetOnlineSession(strConnectionName, "", "", 1);
                if (m_onlSession != null)
                {
                    m_onlSession.SetNotifyWindow(myWndMsgConsumer.WindowHandle);
                }
                else
                {
                    return false;
                }
                if (m_onlSession != null)
                {
                    uint[] plcCap = null;
                    int iTime = 0;
                    // iTime rises by 1000 per pass while below 10000, so there are at most 10
                    // polls with a 1 s sleep after each failed one: about 10 s before giving up.
                    while (iTime < TimeSpan.FromSeconds(10).TotalMilliseconds)
                    {
                        plcCap = (uint[])m_onlSession.GetPLCCapabilities();
                        if (plcCap[1] > 0)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                        iTime += 1000;
                    }
                    // If element 1 is still zero after the polls, this test also fails and the
                    // session is dropped.
                    if ((plcCap[1] & (uint)PLCCapabilities.Tracing) == 0)//DataTraceSupported
                    {
                        // Dropping the session makes the next call open and poll a new one.
                        m_onlSession = null;
                    }
                }
            }
            return m_onlSession != null;
        }
        /// <summary>
        /// Requesting VariablesList from runtime system
        /// </summary>
        /// <returns>-true: requesting successfully, -false: requesting not successfully</returns>
        public bool RequestVariablesList()
        {
            // Only starts the upload; true means UploadVarTab returned 1. The table itself arrives
            // later through wndMsgConsumer_VarTabUploadFinish, which raises SendIVariableList.
            if (UpdateSession())
            {
                string strPLCInfo = m_onlSession.GetPLCInfo();
                if (m_onlSession.UploadVarTab(0) == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// param is the message's WParam, and a value above 0 counts as a finished upload.
        /// GetVarTab reports success with a non-zero return. SendIVariableList is raised only when
        /// conversion yields at least one variable; the failure paths only build an error text and
        /// raise nothing.
        /// </summary>
        private void wndMsgConsumer_VarTabUploadFinish(object sender, MessageEventIntArgs e)
        {
            String strErrorMessage = "";
            if (e.param > 0)
            {
                if (m_onlSession != null)
                {
                    tPADT_VarTab_Entry[] Result_o;
                    if (m_onlSession.GetVarTab(out Result_o) != 0)
                    {
                        if (Result_o != null)
                        {
                            Message msgError = new Message(strErrorMessage);

                            List<IVariable> VarList = ConvertVariablesListFromOpenPCSOnlineServer(Result_o);
                            if (VarList != null && VarList.Count > 0)
                            {
                                MessageEventListArgs args = new MessageEventListArgs(VarList);
                                if (SendIVariableList != null)
                                    SendIVariableList(this, args);
                            }
                            else
                            {
                                strErrorMessage = "RunTimeSystem's tabel is empty. CommunicationComponent";
                                Message msgError1 = new Message(strErrorMessage);
                            }
                        }
                        else
                        {
                            strErrorMessage = "GetVarTab: result is empty. CommunicationComponent";
                            Message msgError0 = new Message(strErrorMessage);
                        }
                    }
                    else
                    {
                        strErrorMessage = "GetVarTab returned an error. CommunicationComponent";
                        Message msgError0 = new Message(strErrorMessage);
                    }
                }

            }
            else
            {
                strErrorMessage = "UploadVarTab returned an error. CommunicationComponent";
                Message msgError0 = new Message(strErrorMessage);
            }
        }

        /// <summary>
        /// Maps each entry's wType to the IVariable class for that type, built from its instance
        /// path, size and type code. Entries of any other type are skipped and their paths are
        /// added to the error text. A null or empty array gives an empty list, never null. Each
        /// element is cast to tPADT_VarTab_Entry, so the array must hold only those.
        /// </summary>
        private List<IVariable> ConvertVariablesListFromOpenPCSOnlineServer(System.Array VariablesListFromOpenPCSOnlineServer)
        {
            List<IVariable> lstSignals = new List<IVariable>();
            String strErrorMessage = "";
            if (VariablesListFromOpenPCSOnlineServer != null)
            {
                IVariable OneVar = null;
                foreach (tPADT_VarTab_Entry varTabEntry in VariablesListFromOpenPCSOnlineServer)
                {
                    OneVar = null;
                    switch (varTabEntry.wType)
                    {
                        case (int)TypeCodes.BOOL:
                            OneVar = new VariableBool(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.UINT:
                            OneVar = new VariableUInt16(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.UDINT:
                            OneVar = new VariableUInt32(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.INT:
                            OneVar = new VariableInt16(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.DINT:
                            OneVar = new VariableInt32(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.REAL:
                            OneVar = new VariableReal(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.ULINT:
                            OneVar = new VariableUInt64(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.LINT:
                            OneVar = new VariableInt64(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        case (int)TypeCodes.LREAL:
                            OneVar = new VariableLReal(varTabEntry.bstrInstancePath, varTabEntry.wSize, varTabEntry.wType);
                            break;
                        default:
                            strErrorMessage = strErrorMessage + " Variable " + varTabEntry.bstrInstancePath.ToString() + " can not be shown to CDA ";
                            break;
                    }
                    if (OneVar != null)
                    {
                        lstSignals.Add(OneVar);
                    }
                }
            }
            Message msgError = new Message(strErrorMessage);
            return lstSignals;
        }

        /// <summary>
        /// update HistTrace Session
        /// </summary>
        private void UpdateHistSession()
        {
            // The history session comes from the main session, so nothing happens without a
            // tracing-capable session. Once obtained, it is kept until a connection interrupt
            // clears it.
            if (!UpdateSession())
            {
                return;
            }
            if (m_onlHistSession == null)
                m_onlHistSession = (IPadtOnlineHistStatusSession)m_onlSession.GetHistStatusSession(0);
        }

        /// <summary>
        /// Requesting values of Variables from signal list, directed by Thread(Only 1 time requesting)
        /// </summary>
        /// <param name="SignalList">list of variables</param>
        public void GetValuesVariablesFromSignalListT(List<IVariable> SignalList)
        {
            // Sets _Start and runs ThreadProcHistDataRequest, then blocks the caller in Join until
            // another thread calls Stop. Nothing runs when GetReadySignalList fails.
            if (GetReadySignalList(SignalList))
            {
                _Start = true;
                Thread thread = new Thread(ThreadProcHistDataRequest);
                thread.Start();
                do
                {
                } while (!thread.IsAlive);
                thread.Join();
            }
        }

        /// <summary>
        /// Sends a request every 100 ms while _Start holds. The first pass turns id 9 into 10 and
        /// resets the time base; nothing increments the id after that, so later requests reuse 10
        /// unless another method changes it.
        /// </summary>
        private void ThreadProcHistDataRequest()
        {
            while (_Start)
            {
                Thread.Sleep(100);
                if (_QueryId == 9)
                {
                    _AbsDateTime = DateTime.Now;
                    _TimestampOfFirstPacket = 0;
                    ++_QueryId;
                }
                if (m_onlHistSession != null && _strVarPaths != "")
                {
                    m_onlHistSession.GetRange(_QueryId, _strVarPaths);
                }
            }
        }
        /// <summary>
        /// Requesting values of Variables from signal list, directed by Thread(continuous requesting)
        /// </summary>
        /// <param name="SignalList">list of variables</param>
        public void GetValuesVariablesFromSignalListARE(List<IVariable> SignalList)
        {
            // Starts ThreadWithSet only if no loop is flagged as running, then returns at once. A
            // running loop picks up the new paths and id 9 that GetReadySignalList has just set.
            if (GetReadySignalList(SignalList))
            {
                if (!_Start)
                {
                    _Start = true;
                    Thread thread = new Thread(ThreadWithSet);
                    thread.Start();
                }
            }
        }
        /// <summary>
        /// Each pass waits up to _updateInterval, sends GetRange with the current id and increments
        /// it, then waits up to 10 s for a reply. Because each reply sets the AutoResetEvent, the
        /// period is roughly reply time plus the update interval: ids 9→10, then 11, 12 and so on.
        /// It is a foreground thread, so it keeps the process alive until Stop is called.
        /// </summary>
        private void ThreadWithSet()
        {
            while (_Start)
            {
                if (m_onlHistSession != null && _strVarPaths != "")
                {
                    if (_QueryId == 9)
                    {
                        _AbsDateTime = DateTime.Now;
                        _TimestampOfFirstPacket = 0;
                        ++_QueryId;
                    }
                    // The event was consumed by the previous wait, so this usually runs the full
                    // interval, unless a second reply set it again.
                    m_SyncEvent.WaitOne(new TimeSpan(0, 0, 0, 0, _updateInterval));
                    lock (thisLock)
                    {
                        {
                            // Checked again because a connection interrupt can clear the history
                            // session during the wait.
                            if (m_onlHistSession != null)
                            {
                                m_onlHistSession.GetRange(_QueryId++, _strVarPaths);
                            }
                        }
                    }
                }
                // Runs even when nothing was sent, so an idle loop checks _Start about every 10 s.
                m_SyncEvent.WaitOne(new TimeSpan(0, 0, 10)); 
            }
        }
        /// <summary>
        /// Requesting values of Variables from signal list, for only 1 time
        /// </summary>
        /// <param name="SignalList">List of variables</param>
        public void GetValuesVariablesFromSignalListSync(List<IVariable> SignalList)
        {
            // Sends one request and returns; values arrive later through the
            // SendIVariableListWithValues event.
            if (GetReadySignalList(SignalList))
            {
                ValueRequest();
            }
        }

        /// <summary>
        /// Sends nothing if there is no history session or no path string. An id of 9 becomes 10,
        /// with the time base reset, before the request is sent.
        /// </summary>
        private void ValueRequest()
        {
            if (m_onlHistSession != null && _strVarPaths != "")
            {
                if (_QueryId == 9)
                {
                    _AbsDateTime = DateTime.Now;
                    _TimestampOfFirstPacket = 0;
                    ++_QueryId;
                }
                m_onlHistSession.GetRange(_QueryId, _strVarPaths);
            }
        }
        /// <summary>
        /// Ready signal list for requesting, after import to Communication Component
        /// </summary>
        /// <param name="SignalList"></param>
        /// <returns></returns>
        private bool GetReadySignalList(List<IVariable> SignalList)
        {
            // Replaces the server's range with every path from the list in one AddRange call (0
            // means success). It then deep-copies the list into the value list, rebuilds
            // _strVarPaths and sets the id to 9. A null or empty list, no history session, or a
            // failed AddRange returns false and leaves _strVarPaths empty. For paths a and b, the
            // string sent is "a\nb\n".
            UpdateHistSession();
            _SignalList = SignalList;
            String strPath = "";
            _strVarPaths = "";
            if (_SignalList != null && _SignalList.Count > 0)
            {
                foreach (IVariable OneVar in _SignalList)
                {
                    strPath = strPath + OneVar.InstancePath + Registy.EndOfPath;
                }
                if (m_onlHistSession != null)
                {
                    m_onlHistSession.ClearRange();
                    if (m_onlHistSession.AddRange(strPath) == 0)
                    {
                        // Values are written into copies, so the caller's variables are never
                        // filled in.
                        _SignalListWithValues = Copy(_SignalList);
                        foreach (IVariable OneVar in _SignalListWithValues)
                        {
                            _strVarPaths = _strVarPaths + OneVar.InstancePath + Registy.EndOfPath;
                        }
                        _QueryId = 9;
                        return true;
                    }
                }
            }
            return false;
        }
        //Create another list as a copy of signal list
        private List<IVariable> Copy(List<IVariable> list)
        {
            List<IVariable> varCopyList = new List<IVariable>();
            foreach (IVariable OneVar in list)
            {
                varCopyList.Add(OneVar.DeepCopy());
            }
            return varCopyList;
        }


        /// <summary>
        /// args.param carries the query id, because WndMsgConsumer raises this only for replies
        /// with WParam above 0 and passes LParam. GetData returns 0 on success. The pending
        /// variable is appended before parsing, so the parse loop also reads a record block for it.
        /// </summary>
        private void myWndMsgConsumer_OnHistQueryFinished(object sender, MessageEventIntArgs args)
        {
            Object oData_p;

            if (m_onlHistSession != null
                && m_onlHistSession.GetData(args.param, out oData_p) == 0)
            {
                m_SyncEvent.Set();
                if (args.param == 1 && _SignalListWithValues != null && _TempVariable != null)
                {
                    _SignalListWithValues.Add(_TempVariable);
                    _TempVariable = null;
                }
                EditOriginallyData(oData_p);
            }
        }

        /// <summary>
        /// Edit the original data which was requested from runtime system
        /// </summary>
        /// <param name="data_p">byte array</param>
        private void EditOriginallyData(Object data_p)
        {
            if (_SignalListWithValues != null)
            {
                int iSignalNum = _SignalListWithValues.Count;
                byte[] dstByteArry;
                BinaryReader binReader = new BinaryReader(new MemoryStream((byte[])data_p));
                binReader.ReadUInt32();
                try
                {
                    for (int i = 0; i < iSignalNum; i++)
                    {
                        // Values from the previous reply are dropped before this block is read.
                        _SignalListWithValues[i].Values.Clear();
                        UInt16 u16RecordCount = binReader.ReadUInt16();
                        UInt16 u16RecordSize = binReader.ReadUInt16();
                        UInt64 u64Timestamp = binReader.ReadUInt64();
                        if (_TimestampOfFirstPacket == 0)
                        {
                            _TimestampOfFirstPacket = u64Timestamp;
                        }
                        Int64 oldRelTime;
                        if (u64Timestamp >= _TimestampOfFirstPacket)
                        {
                            oldRelTime = Convert.ToInt64(u64Timestamp - _TimestampOfFirstPacket);
                        }
                        else
                        {
                            // A block older than the base gets a negative offset instead of an
                            // unsigned underflow.
                            oldRelTime = Convert.ToInt64(_TimestampOfFirstPacket - u64Timestamp) * -1;
                        }

                        UInt32 u32RelTime = 0;


                        // The record size includes the 4-byte delta; a size of 6 leaves 2 value
                        // bytes.
                        UInt16 u16VarPathDataLength = (UInt16)(u16RecordSize - 4);
                        if (u16VarPathDataLength > 0)
                            dstByteArry = new byte[u16VarPathDataLength];

                        // A count of 0 or 0xFFFF means no records follow for this signal.
                        if (u16RecordCount != 0xFFFF && u16RecordCount > 0)
                        {
                            for (int recordNr = 0; recordNr < u16RecordCount; recordNr++)
                            {
                                UInt32 u32DeltaTime = binReader.ReadUInt32();
                                // Deltas accumulate, so each record's time is relative to the
                                // block timestamp, not to the previous block.
                                u32RelTime += u32DeltaTime;
                                DateTime tAbsTime = _AbsDateTime.AddTicks((oldRelTime + u32RelTime) * 10);
                                dstByteArry = binReader.ReadBytes(u16VarPathDataLength);
                                _SignalListWithValues[i].SetTimeValue(tAbsTime, dstByteArry);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                SendValues(_SignalListWithValues);
            }
        }

        /// <summary>
        /// Subscribers get the live _SignalListWithValues, which the next reply clears and refills.
        /// </summary>
        private void SendValues(List<IVariable> ValueList)
        {
            if (ValueList!=null)
            {
                MessageEventListArgs args = new MessageEventListArgs(ValueList);
                if (SendIVariableListWithValues != null)
                    SendIVariableListWithValues(this, args);
            }
        }

        /// <summary>
        /// Adding new variable to signal list
        /// </summary>
        /// <param name="NewVariable">variable, which will be added to signal list</param>
        /// <returns>-true: adding successfully</returns>
        public bool AddVariableToSignalList(IVariable NewVariable)
        {
            try
            {
                string strVarPath = "";
                if (m_onlHistSession == null)
                {
                    UpdateHistSession();
                }
                if (m_onlHistSession != null && NewVariable != null)
                {
                    if (!_Start)
                    {
                        strVarPath = NewVariable.InstancePath + Registy.EndOfPath;
                        if (m_onlHistSession.AddRange(strVarPath) == 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        strVarPath = NewVariable.InstancePath + Registy.EndOfPath;
                        if (m_onlHistSession.AddRange(strVarPath) == 0)
                        {
                            _TempVariable = NewVariable.DeepCopy();
                            _QueryId = 1;
                            return true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Removing variable from signal list
        /// </summary>
        /// <param name="NewVariable">variable, which will be removed to signal list</param>
        /// <returns>-true: removing successfully</returns>
        public bool RemoveVariableFromSignalList(IVariable NewVariable)
        {
            try
            {
                string strVarPath = "";
                if (m_onlHistSession == null)
                {
                    UpdateHistSession();
                }
                if (m_onlHistSession != null && NewVariable != null)
                {
                    strVarPath = NewVariable.InstancePath + Registy.EndOfPath;
                    if (m_onlHistSession.DeleteRange(strVarPath) == 0)
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Clear signal list
        /// </summary>
        public void ClearSignalList()
        {
            if (m_onlHistSession == null)
            {
                UpdateHistSession();
            }
            if (m_onlHistSession != null)
            {
                m_onlHistSession.ClearRange();
            }
        }

        /// <summary>
        /// Only clears the flag, and the loops exit at their next check. ThreadProcHistDataRequest
        /// stops within about 100 ms. ThreadWithSet can take up to about 10 s plus the update
        /// interval unless a reply wakes it.
        /// </summary>
        public void Stop()
        {
            _Start = false;
        }



        private void wndMsgConsumer_NewOnlineDataAvailable(Object sender, EventArgs e)
        {
            Console.WriteLine("wndMsgConsumer_NewOnlineDataAvailable");
        }
        /// <summary>
        /// Both static sessions are cleared so a later UpdateSession reopens them. Polling threads
        /// do not reopen them; they send nothing until a public call such as GetReadySignalList
        /// does.
        /// </summary>
        private void wndMsgConsumer_ConnInterupted(Object sender, EventArgs e)
        {
            m_onlHistSession = null;
            m_onlSession = null;
        }


        public void SetConnectionName(string connectionName)
        {
            strConnectionName = connectionName;
        }

        /// <summary>
        /// Needs InitOnlineServer first. The names are enumerated until the server returns an empty
        /// string.
        /// </summary>
        public List<string> GetConnectionList()
        {
            List<string> connectionList = new List<string>();

            string strConnName = m_onlSvr.GetFirstConnectionName();
            while (0 < strConnName.Length)
            {
                connectionList.Add(strConnName);
                strConnName = m_onlSvr.GetNextConnectionName();
            }

            return connectionList;
        }

        /// <summary>
        /// setting update interval for signals
        /// </summary>
        /// <param name="updateInterval">update interval [ms]</param>
        public void SetUpdateInterval(int updateInterval)
        {
            _updateInterval = updateInterval;
        }

    }
}
