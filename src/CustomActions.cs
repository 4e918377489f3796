/*
 * Two Windows Installer custom actions write values into installer session properties: one stores
 * the current local date, and the other records whether any registry subkey starting with "MySQL
 * Server " exists under either MySQL AB key. Both always return success, so neither can fail the
 * installation.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;

namespace SageInstallerLib
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult SetInstallDate(Session session)
        {
            session.Log("Begin Customer Action: SetInstallDate");

            // The format is a four-digit year, then month and day, separated by hyphens.
            session["InstallDate"] = DateTime.Now.ToString("yyyy-MM-dd");

            return ActionResult.Success;
        }

        [CustomAction]
        public static ActionResult SetMySQLInstalled(Session session)
        {
            session.Log("Begin Customer Action: CheckMySQLInstalled");

            try
            {
                // Check 64-bit view
                using (var key64 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MySQL AB"))
                {
                    if (key64 != null)
                    {
                        foreach (var subKeyName in key64.GetSubKeyNames())
                        {
                            if (subKeyName.StartsWith("MySQL Server "))
                            {
                                // The first matching subkey ends the search, so the Wow6432Node
                                // key is then never read.
                                session["MYSQL_NOT_INSTALLED"] = "0";
                                return ActionResult.Success;
                            }
                        }
                    }
                }

                // Check 32-bit view
                using (var key32 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\MySQL AB"))
                {
                    if (key32 != null)
                    {
                        foreach (var subKeyName in key32.GetSubKeyNames())
                        {
                            if (subKeyName.StartsWith("MySQL Server "))
                            {
                                session["MYSQL_NOT_INSTALLED"] = "0";
                                return ActionResult.Success;
                            }
                        }
                    }
                }
            }
            catch
            {
                // intentionally swallow all exceptions
            }

            // MySQL not found
            session["MYSQL_NOT_INSTALLED"] = "-1";
            // This "-1" is also reached when a registry read throws, because the empty catch falls
            // through to here.
            return ActionResult.Success;
        }

    }
}
