/*
 * Custom installer action that adds an install directory to the machine-wide Path on install and
 * removes it on uninstall. The installer host supplies InstallPath and UnInstallPath through
 * Context.Parameters. Each override runs the base step first, then reads, edits and writes back
 * the machine Path.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

namespace InstCustomAct
{
    [RunInstaller(true)]
    public class Installer1 : Installer
    {
        private IContainer components;

        public Installer1()
        {
            InitializeComponent();
        }
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            string path = System.Environment.GetEnvironmentVariable("Path", System.EnvironmentVariableTarget.Machine);
            string propValue = Context.Parameters["InstallPath"];
            // A missing machine Path becomes just the install directory, and a Path already
            // containing MapFanSDK in any letter case is written back unchanged.
            if (path == null)
                path = propValue;
            else if (path.IndexOf("MapFanSDK",System.StringComparison.CurrentCultureIgnoreCase) < 0)
            {
                // Avoids a doubled separator: "C:\A;" plus "D" and "C:\A" plus "D" both give
                // "C:\A;D".
                if (path.EndsWith(";"))
                    path += propValue;
                else
                    path = path + ";" + propValue;
            }

            System.Environment.SetEnvironmentVariable("Path", path, System.EnvironmentVariableTarget.Machine);
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            
            // 移除环境变量
            string path = System.Environment.GetEnvironmentVariable("Path", System.EnvironmentVariableTarget.Machine);
            string propValue = Context.Parameters["UnInstallPath"];
            // The leading semicolon lets the first entry match too: Path "A;B" with value "B"
            // becomes ";A;B", then ";A", then "A".
            path = (";" + path).Replace(";" + propValue, "").TrimStart(';');

            System.Environment.SetEnvironmentVariable("Path", path, System.EnvironmentVariableTarget.Machine);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
