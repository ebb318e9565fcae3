// Stand-in for the ISA port driver (IsaDrv) and the Super I/O chip behind it. Opening the driver
// reads the chip ID of the machine description (none: nothing answers at the ports). The chip
// answers at index port 0x4E and data port 0x4F: 0x87 twice enters configuration mode, 0xAA leaves
// it, register 0x07 selects the logical device, 0x20/0x21 hold the chip ID, and every other
// register is kept per logical device in static memory that outlives a driver, as hardware does.
using System;

internal partial class Module1
{
    private const ushort ChipIndexPort = 0x4E;

    private const ushort ChipDataPort = 0x4F;

    private static readonly byte[,] chipRegisters = new byte[256, 256];

    private static int chipKeys;

    private static bool chipConfigMode;

    private static byte chipIndex;

    private static byte chipDevice;

    /// <summary>
    /// Opens the driver: the first 4 bytes keep the machine's chip ID, or -1 when it has no chip.
    /// </summary>
    internal static unsafe logic.IsaDrv* IsaDrvOpen(logic.IsaDrv* s)
    {
        string chipId = MachineValue("ChipId");
        *(int*)s = chipId == null ? -1 : Convert.ToInt32(chipId, 16);
        return s;
    }

    internal static unsafe void IsaDrvClose(logic.IsaDrv* s)
    {
        *(int*)s = -1;
    }

    internal static unsafe void IsaDrvWritePort(logic.IsaDrv* s, ushort port, byte data)
    {
        if (*(int*)s < 0)
        {
            return;
        }

        if (port == ChipIndexPort && !chipConfigMode)
        {
            chipKeys = data == 0x87 ? chipKeys + 1 : 0;
            chipConfigMode = chipKeys == 2;
        }
        else if (port == ChipIndexPort)
        {
            chipConfigMode = data != 0xAA;
            chipKeys = 0;
            chipIndex = data;
        }
        else if (port == ChipDataPort && chipConfigMode && chipIndex == 0x07)
        {
            chipDevice = data;
        }
        else if (port == ChipDataPort && chipConfigMode && chipIndex != 0x20 && chipIndex != 0x21)
        {
            chipRegisters[chipDevice, chipIndex] = data;
        }
    }

    internal static unsafe byte IsaDrvReadPort(logic.IsaDrv* s, ushort port)
    {
        int chipId = *(int*)s;
        if (chipId < 0 || port != ChipDataPort || !chipConfigMode)
        {
            return 0xFF;
        }

        switch (chipIndex)
        {
            case 0x07:
                return chipDevice;
            case 0x20:
                return (byte)(chipId >> 8);
            case 0x21:
                return (byte)chipId;
            default:
                return chipRegisters[chipDevice, chipIndex];
        }
    }
}
