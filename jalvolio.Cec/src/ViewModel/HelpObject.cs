/*
 * Holds a help message together with the help context it belongs to.
 */
using jalvolio.Cec.Helper;

namespace jalvolio.Cec.ViewModel
{
    public class HelpObject
    {
        public HelpContext Context { get; set; }
        public string Message { get; set; }
    }

}
