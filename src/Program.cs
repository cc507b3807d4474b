/*
 * Starts the Windows Forms application with Form1 as its main window, passing the command-line
 * arguments through unchanged.
 */
using System;
using System.Windows.Forms;

namespace course_catcher_2020
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点；参数可以是课程号，启动时打开该课程
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}
