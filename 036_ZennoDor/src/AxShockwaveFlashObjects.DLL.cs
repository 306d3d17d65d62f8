using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using ZennoDor;
using ZennoDor.Classes;
using Microsoft.Win32;

internal sealed class ComRegistrationHelper
{
    private const string ClassGuid = "{D8625B15-227D-4927-B466-E80DCACEEBC2}";
    private const string TypeLibraryGuid = "{F5EF148F-5059-43D0-9F70-71DBAE21EAB3}";
    private const string InterfaceGuid = "{590E3923-C635-4464-B7A5-70A1C3CA652F}";
    private const string EventInterfaceGuid = "{12BAD3AB-261B-4C71-81EA-3CEA13EFE1B5}";
    private const string OleAutomationProxyGuid = "{00020424-0000-0000-C000-000000000046}";

    private static bool Is64BitProcess
    {
        get { return Marshal.SizeOf(typeof(IntPtr)) == 8; }
    }

    internal static void RegisterIfMissing()
    {
        try
        {
            if (!IsCurrentModuleRegistered())
            {
                RegisterCurrentModule();
            }
        }
        catch (Exception e)
        {
            GlobalSettings.LogError(ResourceStrings.DecryptString("", 60099) + e.Message, e, null);
        }
    }

    internal static bool IsCurrentModuleRegistered()
    {
        string executablePath = GetCurrentExecutablePath();
        GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 60235) + executablePath);

        RegistryView view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
        RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);

        RegistryKey serverKey;
        if (view == RegistryView.Registry64 && !Is64BitProcess)
        {
            serverKey = baseKey.OpenSubKey(ResourceStrings.DecryptString("", 59079));
        }
        else
        {
            serverKey = baseKey.OpenSubKey(ResourceStrings.DecryptString("", 58847));
        }

        return serverKey != null
            && string.Compare(serverKey.GetValue(string.Empty)?.ToString(), executablePath, StringComparison.OrdinalIgnoreCase) == 0;
    }

    private static void RegisterCurrentModule()
    {
        string executablePath = GetCurrentExecutablePath();
        Process process = Process.Start(new ProcessStartInfo(ResourceStrings.DecryptString("", 58466), BuildRegistrationScript(executablePath))
        {
            Verb = ResourceStrings.DecryptString("", 58705),
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden
        });

        if (process == null)
        {
            throw new Exception(ResourceStrings.DecryptString("", 59616));
        }

        process.WaitForExit();

        if (process.ExitCode != 0)
        {
            throw new Exception(ResourceStrings.DecryptString("", 60109) + process.ExitCode.ToString());
        }
    }

    public static string GetCurrentExecutablePath()
    {
        ProcessModule mainModule = Process.GetCurrentProcess().MainModule;
        string fileName = mainModule?.FileName;
        if (fileName == null)
        {
            throw new Exception(ResourceStrings.DecryptString("", 58890));
        }
        return fileName;
    }

    private static string BuildRegistrationScript(string executablePath)
    {
        StringBuilder script = new StringBuilder(3072, 4096);
        script.Append(ResourceStrings.DecryptString("", 63401));

        int[] bitnesses = new int[] { 32, 64 };
        for (int index = 0; index < bitnesses.Length; index++)
        {
            int bitness = bitnesses[index];
            string viewSwitch = ResourceStrings.DecryptString("", 62523) + bitness.ToString() + ResourceStrings.DecryptString("", 63155);
            script.AppendFormat(ResourceStrings.DecryptString("", 57870), ResourceStrings.DecryptString("", 63687), viewSwitch);
            script.AppendFormat(ResourceStrings.DecryptString("", 62176), ResourceStrings.DecryptString("", 63687), viewSwitch);
            script.AppendFormat(ResourceStrings.DecryptString("", 62006), ResourceStrings.DecryptString("", 63687), ResourceStrings.DecryptString("", 57634), viewSwitch);
            script.AppendFormat(ResourceStrings.DecryptString("", 58149), ResourceStrings.DecryptString("", 63687), ResourceStrings.DecryptString("", 59215), viewSwitch);
            script.AppendFormat(ResourceStrings.DecryptString("", 58149), ResourceStrings.DecryptString("", 63687), ResourceStrings.DecryptString("", 58705), viewSwitch);
            script.AppendFormat(ResourceStrings.DecryptString("", 58884), ResourceStrings.DecryptString("", 63687), ResourceStrings.DecryptString("", 58952), viewSwitch);
        }

        int processBitness = Is64BitProcess ? 64 : 32;
        string processView = ResourceStrings.DecryptString("", 62523) + processBitness.ToString() + ResourceStrings.DecryptString("", 63155);

        script.AppendFormat(ResourceStrings.DecryptString("", 57425), ResourceStrings.DecryptString("", 62722), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 60314), ResourceStrings.DecryptString("", 62722), ResourceStrings.DecryptString("", 62790), ResourceStrings.DecryptString("", 57634), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 57425), ResourceStrings.DecryptString("", 59198), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 62372), ResourceStrings.DecryptString("", 59198), ResourceStrings.DecryptString("", 62790), executablePath, processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 57999), ResourceStrings.DecryptString("", 59198), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 62969), ResourceStrings.DecryptString("", 63717), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 63599), ResourceStrings.DecryptString("", 63717), ResourceStrings.DecryptString("", 62790), ResourceStrings.DecryptString("", 62879), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 57484), ResourceStrings.DecryptString("", 63717), ResourceStrings.DecryptString("", 62790), ResourceStrings.DecryptString("", 58952), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 62168), ResourceStrings.DecryptString("", 63717), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 60551), ResourceStrings.DecryptString("", 61703), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 63599), ResourceStrings.DecryptString("", 61703), ResourceStrings.DecryptString("", 62790), ResourceStrings.DecryptString("", 62879), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 57484), ResourceStrings.DecryptString("", 61703), ResourceStrings.DecryptString("", 62790), ResourceStrings.DecryptString("", 58952), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 62168), ResourceStrings.DecryptString("", 61703), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 60965), ResourceStrings.DecryptString("", 59569), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 59945), ResourceStrings.DecryptString("", 59569), ResourceStrings.DecryptString("", 62790), processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 61982), ResourceStrings.DecryptString("", 59569), processView);

        string executableDirectory = Path.GetDirectoryName(executablePath);
        script.AppendFormat(ResourceStrings.DecryptString("", 60262), ResourceStrings.DecryptString("", 59569), ResourceStrings.DecryptString("", 62790), executableDirectory, processView);
        script.AppendFormat(ResourceStrings.DecryptString("", 59867), ResourceStrings.DecryptString("", 59569), ResourceStrings.DecryptString("", 62790), executableDirectory, processView);
        script.Append(ResourceStrings.DecryptString("", 62531));

        return script.ToString();
    }
}
