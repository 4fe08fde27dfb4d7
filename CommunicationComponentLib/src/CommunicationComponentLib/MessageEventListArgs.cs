/*
 * Event arguments carrying a variable list; the list reference is stored as given, not copied.
 */
using DataAnalyserLib;
using System;
using System.Collections.Generic;

namespace CommunicationComponentLib
{
    public class MessageEventListArgs : EventArgs
    {
        public List<IVariable> VarList;

        public MessageEventListArgs(List<IVariable> VarList)
        {
            this.VarList = VarList;
        }

    }
}
