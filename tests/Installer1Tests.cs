/*
 * Drives Installer1 end to end through Program.Main against a registry-backed machine Path. Run
 * seeds Path, passes InstallUtil-style arguments and reads Path back. The cases cover appending, a
 * trailing separator, an unset Path and removal.
 */
using System;
using Xunit;

namespace InstCustomAct
{
    public class Installer1Tests
    {
        private static string Run(string path, params string[] args)
        {
            MachineEnvironment.Use();
            // A null path deletes the stored value, so Run(null, ...) starts with no Path.
            Environment.SetEnvironmentVariable("Path", path, EnvironmentVariableTarget.Machine);
            Program.Main(args);
            return Environment.GetEnvironmentVariable("Path", EnvironmentVariableTarget.Machine);
        }

        [Fact]
        public void InstallAddsTheFolderOnce()
        {
            Assert.Equal("/a;/x", Run("/a", "/InstallPath=/x"));
            Assert.Equal("/a;/x", Run("/a;", "/InstallPath=/x"));
            Assert.Equal("/x", Run(null, "/InstallPath=/x"));
            Assert.Equal("/mapfansdk", Run("/mapfansdk", "/InstallPath=/x"));
        }

        [Fact]
        public void UninstallTakesTheFolderOut()
        {
            Assert.Equal("/a;/b", Run("/a;/x;/b", "/u", "/UnInstallPath=/x"));
            Assert.Equal("/b", Run("/x;/b", "/u", "/UnInstallPath=/x"));
        }
    }
}
