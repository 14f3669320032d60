// Stand-in for InstallUtil: runs Installer1 and prints the machine Path.
using System;
using System.Collections;
using System.Configuration.Install;

namespace InstCustomAct
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Patching has to happen before any machine-target Path access, or the reads and
            // writes below would not go through the registry.
            MachineEnvironment.Use();
            Installer1 installer = new Installer1 { Context = new InstallContext() };
            // An argument such as "/InstallPath=/x" becomes parameter "InstallPath" with value
            // "/x". Substring(1, ...) drops the first character, whatever it is. Arguments without
            // '=', such as "/u", are skipped here.
            foreach (string arg in args)
                if (arg.Contains("="))
                    installer.Context.Parameters[arg.Substring(1, arg.IndexOf('=') - 1)] = arg.Substring(arg.IndexOf('=') + 1);
            // Only an exact "/u" argument selects Uninstall.
            if (Array.IndexOf(args, "/u") >= 0)
                installer.Uninstall(new Hashtable());
            else
                installer.Install(new Hashtable());
            Console.WriteLine(Environment.GetEnvironmentVariable("Path", EnvironmentVariableTarget.Machine));
        }
    }
}
