using System;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ClsPub.AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            Application.EnableVisualStyles();
        }
    }
}
