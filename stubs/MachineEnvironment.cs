// Stand-in for Windows' machine environment: its variables, in Mono's registry.
using System;
using HarmonyLib;
using Microsoft.Win32;

namespace InstCustomAct
{
    [HarmonyPatch(typeof(Environment))]
    public static class MachineEnvironment
    {
        public static void Use()
        {
            if (!Harmony.HasAnyPatches(nameof(MachineEnvironment)))
                new Harmony(nameof(MachineEnvironment)).PatchAll();
        }

        private static RegistryKey Open() => Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager\Environment");

        [HarmonyPrefix, HarmonyPatch("GetEnvironmentVariable", typeof(string), typeof(EnvironmentVariableTarget))]
        private static bool Get(string variable, EnvironmentVariableTarget target, ref string __result)
        {
            if (target != EnvironmentVariableTarget.Machine)
                return true;
            using (RegistryKey key = Open())
                __result = (string)key.GetValue(variable);
            return false;
        }

        /// <summary>
        /// Unlike the real method, this only writes the registry. It sends no setting-change
        /// broadcast and does not check the variable name first.
        /// </summary>
        [HarmonyPrefix, HarmonyPatch("SetEnvironmentVariable", typeof(string), typeof(string), typeof(EnvironmentVariableTarget))]
        private static bool Set(string variable, string value, EnvironmentVariableTarget target)
        {
            if (target != EnvironmentVariableTarget.Machine)
                return true;
            using (RegistryKey key = Open())
                if (string.IsNullOrEmpty(value))
                    key.DeleteValue(variable, false);
                else
                    key.SetValue(variable, value);
            return false;
        }
    }
}
