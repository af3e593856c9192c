// Stand-in for the libc.hwid package, which no registry here serves: a hardware id that stays
// the same on this machine across runs, derived from the system's own machine id.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace libc.hwid;

public static class HwId
{
    /// <summary>
    /// SHA-256 of the machine id (Linux machine-id, macOS IOPlatformUUID, Windows MachineGuid),
    /// as upper-case hex; where none can be read, of the machine name and network card addresses.
    /// </summary>
    public static string Generate()
    {
        var source = ReadMachineId();
        if (string.IsNullOrWhiteSpace(source))
        {
            var macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(a => !string.IsNullOrEmpty(a))
                .OrderBy(a => a, StringComparer.Ordinal);
            source = Environment.MachineName + "|" + string.Join("|", macs);
        }

        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(source.Trim())));
    }

    private static string ReadMachineId()
    {
        try
        {
            if (OperatingSystem.IsLinux())
            {
                return new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" }
                    .Where(File.Exists)
                    .Select(File.ReadAllText)
                    .FirstOrDefault(id => !string.IsNullOrWhiteSpace(id));
            }

            if (OperatingSystem.IsMacOS())
            {
                var match = Regex.Match(Run("ioreg", "-rd1 -c IOPlatformExpertDevice"),
                    "\"IOPlatformUUID\"\\s*=\\s*\"([^\"]+)\"");
                return match.Success ? match.Groups[1].Value : null;
            }

            if (OperatingSystem.IsWindows())
            {
                return Microsoft.Win32.Registry.GetValue(
                    @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null) as string;
            }
        }
        catch (Exception)
        {
            // Falls back to the machine name and network addresses.
        }

        return null;
    }

    private static string Run(string fileName, string arguments)
    {
        using var process = Process.Start(new ProcessStartInfo(fileName, arguments)
        {
            RedirectStandardOutput = true,
            UseShellExecute = false,
            CreateNoWindow = true
        });
        var output = process!.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }
}
