/*
 * Holds one INI entry, keeping the key in its original spelling.
 */
using System;

namespace Jalvolio.PowerMap.Device
{
    public class IniKeyValuePair
    {
        public String Key;
        public String Value;
    }
}
