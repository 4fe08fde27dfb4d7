using System;

namespace CommunicationComponentLib
{
    /// <summary>
    /// Type codes of the online server's variable table (tPADT_VarTab_Entry.wType) for the IEC
    /// types the data analyser can show.
    /// The values are placeholders: nothing in this repository gives the server's codes (they
    /// live in the server's type library, which is not here). Set them from that library before
    /// use with a real server.
    /// </summary>
    public enum TypeCodes
    {
        BOOL = 1,
        UINT = 2,
        UDINT = 3,
        INT = 4,
        DINT = 5,
        REAL = 6,
        ULINT = 7,
        LINT = 8,
        LREAL = 9
    }

    /// <summary>
    /// Capability flags in element 1 of the array the server's GetPLCCapabilities returns.
    /// The value is a placeholder: nothing in this repository gives the server's flag for
    /// data tracing. Set it from the server's type library before use with a real server.
    /// </summary>
    [Flags]
    public enum PLCCapabilities : uint
    {
        Tracing = 0x1
    }
}
