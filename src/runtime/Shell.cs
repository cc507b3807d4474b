/*
 * Hands a URL or folder to the system's default handler. Only on Unix does a Win32Exception
 * trigger a retry through xdg-open, with double quotes stripped so the target stays one quoted
 * argument.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace course_catcher_2020.runtime
{
    /// <summary>
    /// 用系统的默认程序打开网址或文件夹
    /// </summary>
    public static class Shell
    {
        public static void Open(string target)
        {
            try
            {
                Process.Start(target);
            }
            catch (Win32Exception) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                //Mono 6 的 Process.Start 打不开网址和文件夹，交给 xdg-open
                Process.Start("xdg-open", "\"" + target.Replace("\"", "") + "\"");
            }
        }
    }
}
