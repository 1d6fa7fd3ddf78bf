// 更新程序 HX_Update.exe 的替身：登录窗口“手动更新”启动它；这里只显示已启动，然后结束
using System;
using System.Windows.Forms;

namespace HX_Update
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Console.WriteLine("HX_Update 已启动");
            MessageBox.Show("更新程序已启动（替身，不下载更新）。", "HX_Update");
        }
    }
}
