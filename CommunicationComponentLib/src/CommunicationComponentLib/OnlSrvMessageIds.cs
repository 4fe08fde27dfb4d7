/*
 * Window message numbers the online server uses to notify its window, as offsets above WM_USER
 * (0x0400); WndMsgConsumer.WndProc switches on them.
 */
using System;

namespace CommunicationComponentLib
{
    public struct OnlSrvMessageIds
    {
        public const Int32 WM_USER = 0x0400;
        public const Int32 PADT_ONLINE_SERVER_NOTIFY_NEW_STATUS_DATA = WM_USER + 0x44E;
        public const Int32 PADT_ONLINE_SERVER_NOTIFY_CONNECTION_INTERRUPTED = WM_USER + 0x452;
        public const Int32 PADT_ONLINE_SERVER_NOTIFY_HIST_QUERY_FINISHED = WM_USER + 0x453;
        public const Int32 PADT_ONLINE_SERVER_NOTIFY_VARTAB_UPLOAD_FINISHED = WM_USER + 0x454;
    } ;
}
