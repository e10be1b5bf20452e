/*
 * Entry point that runs the frmTRACES form on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace TRACES
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmTRACES());
        }
    }
}
