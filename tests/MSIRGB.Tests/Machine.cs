using System;
using System.IO;
using Xunit;

// Every test shares the one static chip stand-in and the MSIRGB_MACHINE setting.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Machine
{
    internal const string Vendor = "Manufacturer=Micro-Star International Co., Ltd.\n";

    internal const string Chip = "ChipId=A5C1\n";

    /// <summary>
    /// A listed board whose colour channels are inverted by default, with a chip.
    /// </summary>
    internal const string Listed = Vendor + "Product=B000 (MS-7A02)\n" + Chip;

    /// <summary>
    /// Points MSIRGB_MACHINE at a description with these lines.
    /// </summary>
    internal static void Use(string description)
    {
        string path = Path.Combine(Path.GetTempPath(), "msirgb-tests-machine.txt");
        File.WriteAllText(path, description);
        Environment.SetEnvironmentVariable("MSIRGB_MACHINE", path);
    }
}
