/*
 * Runs Form1 as the main window of a Windows Forms message loop with visual styles.
 */
using System;
using System.Windows.Forms;

namespace EF_crud2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
