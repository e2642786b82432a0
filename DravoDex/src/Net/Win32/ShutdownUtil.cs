/*
 * Schedules a Windows restart by running shutdown.exe hidden with -r and a delay of waitSec
 * seconds.
 */
using System.Diagnostics;
using DravoDex.Net.System;

namespace DravoDex.Net.Win32
{
    public class ShutdownUtil
    {
        public static void Reboot(int waitSec)
        {
            ProcessUtil.Exec("shutdown.exe", ProcessWindowStyle.Hidden, "-r", "-t", waitSec.ToString());
        }
    }
}
