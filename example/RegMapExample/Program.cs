using System;

namespace UnitedUI
{
    /// <summary>
    /// Does a caller's part: loads a register dump into the shared map, applies one edit and
    /// prints the strings sent to the device and saved to a file.
    /// Usage: RegMapExample admin|user count dump [addr value]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // CRegData reads the login when it is made, so it is set before DefineIc is used.
            Define.T_LoginID = args[0] == "admin" ? Define.LOGIN_ID.Admin : Define.LOGIN_ID.User;

            CRegData regData = DefineIc.RegControl;
            regData.SetVals(int.Parse(args[1]), args[2]);
            if (args.Length > 4)
            {
                regData.SetVal(args[3], args[4]);
            }

            Console.WriteLine("RegCnt: {0}", regData.RegCnt);
            Console.WriteLine("Write: {0}", regData.GetWriteStr(false));
            Console.WriteLine("Write all: {0}", regData.GetWriteStr(true));
            Console.WriteLine("Read: {0}", regData.GetReadStr());
            Console.WriteLine("Save: {0}", regData.GetFileSaveStr());
        }
    }
}
