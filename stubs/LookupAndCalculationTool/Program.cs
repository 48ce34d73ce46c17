// STAND-IN: the lookup and calculation tool is a separate program that users open from a
// project's Client folder; it is not part of this project. Volume Calculator only copies it
// there, so this placeholder is built and copied as LookupAndCalculationTool.exe and
// LookupAndCalculationTool.vshost.exe.
using System;

namespace LookupAndCalculationTool
{
    internal static class Program
    {
        private static void Main()
        {
            Console.WriteLine("This stands in for the lookup and calculation tool, which is not part of this project.");
        }
    }
}
