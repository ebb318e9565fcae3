// Stand-in for the host machine: its description, the text file named by MSIRGB_MACHINE with
// key=value lines (Manufacturer=, Product=, ChipId=), and the WMI query of the base board read
// from it.
using System;
using System.IO;

internal partial class Module1
{
    /// <summary>
    /// The value of the key's line, or null when there is none. Throws when no description is named.
    /// </summary>
    internal static string MachineValue(string key)
    {
        string path = Environment.GetEnvironmentVariable("MSIRGB_MACHINE")
            ?? throw new FileNotFoundException("MSIRGB_MACHINE names no machine description");
        foreach (string line in File.ReadAllLines(path))
        {
            if (line.StartsWith(key + "=", StringComparison.Ordinal))
            {
                return line.Substring(key.Length + 1).Trim();
            }
        }

        return null;
    }

    internal static string QueryBaseBoard(string property)
    {
        return MachineValue(property) ?? "";
    }
}
