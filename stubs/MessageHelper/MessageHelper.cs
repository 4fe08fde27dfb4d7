// Stand-in for MessageHelper, which sends a string by WM_COPYDATA to the IDE's frame window. The
// IDE (a native host program) is not here: the one reader there is, standard output, stands in
// for its window and gets the message.
using System;

namespace UTF8Conv
{
    public class MessageHelper
    {
        const int StandardOutput = 1;

        public int getWindowId(string className, string windowName)
        {
            return StandardOutput;
        }

        public int sendWindowsStringMessage(int hWnd, int wParam, string msg)
        {
            if (hWnd != StandardOutput)
            {
                return 0;
            }
            Console.Out.Write(msg);
            Console.Out.Flush();
            return 1;
        }
    }
}
