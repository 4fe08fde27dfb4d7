// Stand-in for the IDE's COM automation library (OpenPCSLib) that the LanguageSwitch client
// calls to close a running IDE. The IDE is a native host program that is not here: the stand-in
// holds only the called members, and CloseEx ends the processes named like the IDE's.
using System.Diagnostics;

namespace OpenPCSLib
{
    public interface IOpenPCSRemoteCtl
    {
        void CloseEx(int flags);
    }

    public interface OpenPCS
    {
        object CreateOpenPCSInterface();
    }

    public class OpenPCSClass : OpenPCS
    {
        public object CreateOpenPCSInterface()
        {
            return new RemoteCtl();
        }

        class RemoteCtl : IOpenPCSRemoteCtl
        {
            public void CloseEx(int flags)
            {
                foreach (Process p in Process.GetProcessesByName("openpcs"))
                {
                    p.Kill();
                }
            }
        }
    }
}
