using System;
using System.Windows.Forms;

namespace BugSnapper
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
