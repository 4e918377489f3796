using System;
using Microsoft.Deployment.WindowsInstaller;
using SageInstallerLib;

namespace Example
{
    // Does the installer engine's part: one Session, each custom action called in turn.
    public static class Program
    {
        public static void Main()
        {
            var session = new Session();
            var result = CustomActions.SetInstallDate(session);
            Console.WriteLine("SetInstallDate: " + result + " InstallDate=" + session["InstallDate"]);
            result = CustomActions.SetMySQLInstalled(session);
            Console.WriteLine("SetMySQLInstalled: " + result + " MYSQL_NOT_INSTALLED=" + session["MYSQL_NOT_INSTALLED"]);
        }
    }
}
