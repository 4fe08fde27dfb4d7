using System;
using Jalvolio.OpenPCS.PIVEditor.PIVSerializing;

namespace PivDump
{
    /// <summary>
    /// Does the IDE's part for the PIV serializer: loads the .piv file given on the command line
    /// and prints each variable with its OPC name, OPC type and bus.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("PivDump.exe <file.piv>");
                return 1;
            }
            if (!System.IO.File.Exists(args[0]))
            {
                Console.Error.WriteLine("PivDump: file not found: " + args[0]);
                return 1;
            }
            IPIVSerialize piv = new PIVSerialize();
            piv.LoadFile(args[0]);
            Console.WriteLine("network type: " + piv.GetNetworkTypeValue());
            for (int i = 1; i <= piv.GetVariablesCount(); i++)
            {
                string[] opc = piv.GetVarByName("Variable", "", i).Split('|');
                Console.WriteLine("{0}\t{1}\t{2}\t{3}", i, opc[0], opc.Length > 1 ? opc[1] : "", piv.GetBusTypeForVariable(i));
            }
            return 0;
        }
    }
}
