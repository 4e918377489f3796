/*
 * Tests the two custom actions against the in-memory Session, pointing Mono's file-backed registry
 * at a temp folder so that SetMySQLInstalled reads keys the tests create. A MySQL Server key gives
 * MYSQL_NOT_INSTALLED "0", and no such key gives "-1".
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using SageInstallerLib;
using Xunit;

namespace Tests
{
    public class CustomActionsTests
    {
        private static readonly string Registry = Path.Combine(Path.GetTempPath(), "custom-actions-registry");

        /// <summary>
        /// Runs before the first test instance is made, so the variable is set before any test
        /// reads the registry.
        /// </summary>
        static CustomActionsTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
        }

        [Fact]
        public void SetInstallDateSetsTodaysLocalDate()
        {
            var session = new Session();

            Assert.Equal(ActionResult.Success, CustomActions.SetInstallDate(session));
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), session["InstallDate"]);
        }

        // Keys are folders made by hand, as Mono lower-cases the keys it makes.
        [Theory]
        [InlineData(null, "-1")]
        [InlineData("software/mysql ab/MySQL Server 8.0", "0")]
        [InlineData("software/wow6432node/mysql ab/MySQL Server 5.7", "0")]
        [InlineData("software/mysql ab/MySQL Workbench 8.0", "-1")]
        public void SetMySQLInstalledLooksForAServerKey(string key, string expected)
        {
            // Wiping the folder keeps a key made by an earlier case from changing this case's
            // result.
            if (Directory.Exists(Registry))
            {
                Directory.Delete(Registry, true);
            }
            // For a null key only the empty LocalMachine folder is made, so no key exists.
            Directory.CreateDirectory(Path.Combine(Registry, "LocalMachine", key ?? ""));
            var session = new Session();

            Assert.Equal(ActionResult.Success, CustomActions.SetMySQLInstalled(session));
            Assert.Equal(expected, session["MYSQL_NOT_INSTALLED"]);
        }
    }
}
