/*
 * Starts the Windows Forms message loop on the main calculator window.
 */
using System;
using System.Windows.Forms;

namespace VolumeCalculator
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new VolumeCalculatorForm());
        }
    }
}
