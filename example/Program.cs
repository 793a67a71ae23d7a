/*
 * Reads each command-line argument as a hexadecimal code, asks ActSupportMsg for its message, and
 * prints code, return value and message.
 */
namespace ActSupportMsgLib.Example
{
    using System;
    using ActSupportMsgLib;

    public static class Program
    {
        public static void Main(string[] args)
        {
            ActSupportMsg component = new ActSupportMsg();
            foreach (string arg in args)
            {
                // Base 16, so "1A2B" becomes 6699; an argument that is not hex throws and stops
                // the remaining arguments.
                int code = System.Convert.ToInt32(arg, 16);
                string message;
                int result = component.GetErrorMessage(code, out message);
                Console.WriteLine("{0:X}: return code {1}, {2}", code, result, message);
            }
        }
    }
}
