using System.Runtime.InteropServices;

/// <summary>
/// The native Lighting. Its 64 bytes hold the Sio pointer at 0, the board's MbFlags at 4 and the
/// batch-open flag at 8; the rest is unused.
/// </summary>
internal partial class Module1
{
    private const int LightingMbFlags = 4;

    private const int LightingBatchOpen = 8;

    /// <summary>
    /// The MbFlags bit of a board whose colour channels are inverted by default.
    /// </summary>
    private const int MbFlagChannelsInverted = 1;

    private const string MbVendor = "Micro-Star International Co., Ltd.";

    private const string MbCodePrefix = "MS-7";

    private const int MbCodeLength = 7;

    private static readonly (string Code, int Flags)[] MbTable =
    {
        ("MS-7A01", 0),
        ("MS-7A02", MbFlagChannelsInverted),
        ("MS-7A03", 0),
    };

    // The chip's registers: one logical device (bank) holds every setting.
    internal const byte ChipIdHighRegister = 0x20;
    internal const byte ChipIdLowRegister = 0x21;
    internal const byte RgbBank = 0x0B;
    internal const byte ControlRegister = 0xF0;
    internal const byte LedEnabledBit = 0x01;
    internal const byte RChannelInvertedBit = 0x02;
    internal const byte GChannelInvertedBit = 0x04;
    internal const byte BChannelInvertedBit = 0x08;
    internal const byte BreathingModeBit = 0x10;
    internal const byte FlashingSpeedRegister = 0xF1;
    internal const byte FlashingSpeedBits = 0x07;
    internal const byte StepDurationRegister = 0xF2;
    internal const byte StepDurationHighRegister = 0xF3;
    internal const byte StepDurationHighBit = 0x01;

    /// <summary>
    /// Opens the Sio and its port driver, checks the board and finds the chip, in the order of
    /// MSIRGB.Lighting.ErrorCode. With ignoreMbCheck a board verdict is not thrown. On an error the
    /// Sio is released before the exception goes on.
    /// </summary>
    internal static unsafe logic.Lighting* ConstructLighting(logic.Lighting* self, bool ignoreMbCheck)
    {
        *(int*)((nint)self + LightingMbFlags) = 0;
        *((byte*)self + LightingBatchOpen) = 0;
        logic.Sio* sio = (logic.Sio*)@new(4u);
        try
        {
            SioConstruct(sio);
        }
        catch (System.Exception)
        {
            delete(sio, 4u);
            throw new MSIRGB.Lighting.Exception(MSIRGB.Lighting.ErrorCode.DriverLoadFailed);
        }

        *(int*)self = (int)sio;
        try
        {
            MSIRGB.Lighting.ErrorCode? verdict = LightingCheckBoard(self);
            if (verdict != null && !ignoreMbCheck)
            {
                throw new MSIRGB.Lighting.Exception(verdict.Value);
            }

            SioEnterConfig(sio);
            int chipId = SioReadRegister(sio, ChipIdHighRegister) << 8 | SioReadRegister(sio, ChipIdLowRegister);
            SioExitConfig(sio);
            if (chipId == 0xFFFF)
            {
                throw new MSIRGB.Lighting.Exception(MSIRGB.Lighting.ErrorCode.LoadFailed);
            }
        }
        catch
        {
            SioDeletingDestroy(sio, 1u);
            throw;
        }

        return self;
    }

    internal static unsafe void StringFromManaged(std.wstring* self, string value)
    {
        fixed (char* data = value)
        {
            StringConstruct(self, data, (uint)value.Length);
        }
    }

    /// <summary>
    /// The board's verdict from the base board query, or null for a listed board code, whose
    /// MbFlags are then kept.
    /// </summary>
    private static unsafe MSIRGB.Lighting.ErrorCode? LightingCheckBoard(logic.Lighting* self)
    {
        string productText = QueryBaseBoard("Product");
        std.wstring* strings = (std.wstring*)@new(4u * 24u);
        StringFromManaged(strings, QueryBaseBoard("Manufacturer"));
        StringFromManaged(strings + 1, productText);
        StringFromManaged(strings + 2, MbVendor);
        StringFromManaged(strings + 3, MbCodePrefix);
        MSIRGB.Lighting.ErrorCode? verdict = MSIRGB.Lighting.ErrorCode.MotherboardVendorNotSupported;
        if (StringCompare(strings, strings + 2) == 0)
        {
            verdict = MSIRGB.Lighting.ErrorCode.MotherboardModelNotSupported;
            uint at = StringFind(strings + 1, strings + 3, 0u);
            if (at != uint.MaxValue)
            {
                // The board code replaces the prefix string, which is freed with the others.
                StringDestroy(strings + 3);
                StringFromManaged(strings + 3, productText.Substring((int)at, System.Math.Min(MbCodeLength, productText.Length - (int)at)));
                verdict = LightingFindBoard(self, strings + 3) ? null : MSIRGB.Lighting.ErrorCode.MotherboardModelMayOrMayNotBeSupported;
            }
        }

        for (int index = 0; index < 4; index++)
        {
            StringDestroy(strings + index);
        }

        delete(strings, 4u * 24u);
        return verdict;
    }

    /// <summary>
    /// Looks the board code up in the board table, a map of code to MbFlags built from an
    /// initializer list, and keeps the MbFlags of a listed code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private static unsafe bool LightingFindBoard(logic.Lighting* self, std.wstring* code)
    {
        uint count = (uint)MbTable.Length;
        std.gk* pairs = (std.gk*)@new(count * 28u);
        for (int index = 0; index < MbTable.Length; index++)
        {
            StringFromManaged((std.wstring*)(pairs + index), MbTable[index].Code);
            *(int*)((nint)(pairs + index) + 24) = MbTable[index].Flags;
        }

        std.hm* map = (std.hm*)@new(8u);
        MapConstruct(map, null);
        MapInsertRange(map, pairs, pairs + count);
        for (int index = 0; index < MbTable.Length; index++)
        {
            StringDestroy((std.wstring*)(pairs + index));
        }

        delete(pairs, count * 28u);
        std.ia* head = (std.ia*)(*(int*)map);
        std.ia* bound = head;
        for (std.ia* node = (std.ia*)(*(int*)((nint)head + 4)); *((sbyte*)node + 13) == 0;)
        {
            bool before = StringLessThan((std.wstring*)((nint)node + 16), code);
            bound = before ? bound : node;
            node = (std.ia*)(*(int*)((nint)node + (before ? 8 : 0)));
        }

        bool found = KeyNotBeforeBound(map, bound, code);
        if (found)
        {
            *(int*)((nint)self + LightingMbFlags) = *(int*)((nint)bound + 40);
        }

        TreeEraseIa((std.ib*)map, (std.ij*)map, (std.ia*)(*(int*)((nint)head + 4)));
        FreeIaNode((std.ij*)map, head);
        delete(map, 8u);
        return found;
    }

    internal static unsafe void DestroyLighting(logic.Lighting* self)
    {
        SioDeletingDestroy((logic.Sio*)(*(int*)self), 1u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Begin(logic.Lighting* self)
    {
        if (*((byte*)self + LightingBatchOpen) != 0)
        {
            return false;
        }

        logic.Sio* sio = (logic.Sio*)(*(int*)self);
        SioEnterConfig(sio);
        SioSelectBank(sio, RgbBank);
        *((byte*)self + LightingBatchOpen) = 1;
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool End(logic.Lighting* self)
    {
        if (*((byte*)self + LightingBatchOpen) == 0)
        {
            return false;
        }

        SioExitConfig((logic.Sio*)(*(int*)self));
        *((byte*)self + LightingBatchOpen) = 0;
        return true;
    }

    /// <summary>
    /// Reads a register of the bank: inside a batch from the open configuration session, else in a
    /// session of its own.
    /// </summary>
    internal static unsafe byte LightingReadRegister(logic.Lighting* self, byte index)
    {
        logic.Sio* sio = (logic.Sio*)(*(int*)self);
        if (*((byte*)self + LightingBatchOpen) != 0)
        {
            return SioReadRegister(sio, index);
        }

        return SioReadBankRegister(sio, RgbBank, index);
    }

    /// <summary>
    /// Read-modify-write of the bits in mask, the same way as LightingReadRegister.
    /// </summary>
    internal static unsafe void LightingWriteBits(logic.Lighting* self, byte index, byte mask, byte bits)
    {
        logic.Sio* sio = (logic.Sio*)(*(int*)self);
        byte data = (byte)(LightingReadRegister(self, index) & ~mask | bits & mask);
        if (*((byte*)self + LightingBatchOpen) != 0)
        {
            SioWriteRegister(sio, index, data);
        }
        else
        {
            SioWriteBankRegister(sio, RgbBank, index, data);
        }
    }

    internal static unsafe void SetLedEnabled(logic.Lighting* self, bool enable)
    {
        LightingWriteBits(self, ControlRegister, LedEnabledBit, (byte)(enable ? 0xFF : 0));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetDefaultColourChannelsInvertedSetting(logic.Lighting* self)
    {
        return (*(int*)((nint)self + LightingMbFlags) & MbFlagChannelsInverted) != 0;
    }

    internal static unsafe void SetRChannelInverted(logic.Lighting* self, bool inverted)
    {
        LightingWriteBits(self, ControlRegister, RChannelInvertedBit, (byte)(inverted ? 0xFF : 0));
    }

    internal static unsafe void SetGChannelInverted(logic.Lighting* self, bool inverted)
    {
        LightingWriteBits(self, ControlRegister, GChannelInvertedBit, (byte)(inverted ? 0xFF : 0));
    }

    internal static unsafe void SetBChannelInverted(logic.Lighting* self, bool inverted)
    {
        LightingWriteBits(self, ControlRegister, BChannelInvertedBit, (byte)(inverted ? 0xFF : 0));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRChannelInverted(logic.Lighting* self)
    {
        return (LightingReadRegister(self, ControlRegister) & RChannelInvertedBit) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGChannelInverted(logic.Lighting* self)
    {
        return (LightingReadRegister(self, ControlRegister) & GChannelInvertedBit) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBChannelInverted(logic.Lighting* self)
    {
        return (LightingReadRegister(self, ControlRegister) & BChannelInvertedBit) != 0;
    }

    /// <summary>
    /// Breathing can't be enabled while flashing: false then, and nothing is written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetBreathingModeEnabled(logic.Lighting* self, bool enabled)
    {
        if (enabled && GetFlashingSpeed(self) != logic.Lighting.FlashingSpeed.Disabled)
        {
            return false;
        }

        LightingWriteBits(self, ControlRegister, BreathingModeBit, (byte)(enabled ? 0xFF : 0));
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBreathingModeEnabled(logic.Lighting* self)
    {
        return (LightingReadRegister(self, ControlRegister) & BreathingModeBit) != 0;
    }

    /// <summary>
    /// The step duration spans the step register and one bit of the next: false and nothing written
    /// above STEP_DURATION_MAX_VALUE.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetStepDuration(logic.Lighting* self, ushort stepDuration)
    {
        if (stepDuration > MSIRGB.Lighting.STEP_DURATION_MAX_VALUE)
        {
            return false;
        }

        LightingWriteBits(self, StepDurationRegister, 0xFF, (byte)stepDuration);
        LightingWriteBits(self, StepDurationHighRegister, StepDurationHighBit, (byte)(stepDuration >> 8));
        return true;
    }

    internal static unsafe ushort GetStepDuration(logic.Lighting* self)
    {
        int high = LightingReadRegister(self, StepDurationHighRegister) & StepDurationHighBit;
        return (ushort)(high << 8 | LightingReadRegister(self, StepDurationRegister));
    }

    internal static unsafe void SetFlashingSpeed(logic.Lighting* self, logic.Lighting.FlashingSpeed flashSpeed)
    {
        LightingWriteBits(self, FlashingSpeedRegister, FlashingSpeedBits, (byte)flashSpeed);
    }

    /// <summary>
    /// The field as read: a value above Speed6 is not checked.
    /// </summary>
    internal static unsafe logic.Lighting.FlashingSpeed GetFlashingSpeed(logic.Lighting* self)
    {
        return (logic.Lighting.FlashingSpeed)(LightingReadRegister(self, FlashingSpeedRegister) & FlashingSpeedBits);
    }
}
