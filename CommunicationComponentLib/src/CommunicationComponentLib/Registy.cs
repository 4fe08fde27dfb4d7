/*
 * Constants for starting the online server: registry keys whose default values give version and
 * ini path, the connection file name, the server CLSID, and the newline ending each variable path.
 */
using System;

namespace CommunicationComponentLib
{
    public class Registy
    {
        public const String RegistryPathVersion = @"SOFTWARE\jalvolio Software GmbH\OpenPCS\CurrentVersion";
        public const String RegistryPathIniPath = @"SOFTWARE\jalvolio Software GmbH\OpenPCS\";
        public const String RegistryipPathIniPath = @"\IniPath";
        public const String OnlSrvConPath = @"onlsvr.con";

        public const String CLSID_PadtOnlineServer = "8E78699C-0A2C-11D4-B9FA-00902710FBBD";

        public const String EndOfPath = "\n";
    }																	
}
