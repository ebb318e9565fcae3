using System;
using System.Reflection;
using MSIRGB;
using Xunit;

public unsafe class LightingTests : IDisposable
{
    private readonly Lighting lighting;

    public LightingTests()
    {
        Machine.Use(Machine.Listed);
        lighting = new Lighting(false);
        // Earlier tests can leave flashing on in the chip's static registers, which would make
        // breathing requests fail, so this gives every test the same start.
        lighting.SetFlashingSpeed(Lighting.FlashingSpeed.Disabled);
    }

    public void Dispose()
    {
        lighting.Dispose();
    }

    /// <summary>
    /// Reads a register of the lighting bank straight from the chip, through a Sio of its own.
    /// </summary>
    private static byte ChipRegister(byte index)
    {
        // This Sio of its own reads the chip outside the Lighting's session.
        logic.Sio* sio = (logic.Sio*)Module1.@new(4u);
        Module1.SioConstruct(sio);
        byte value = Module1.SioReadBankRegister(sio, Module1.RgbBank, index);
        Module1.SioDeletingDestroy(sio, 1u);
        return value;
    }

    private static void SetChipRegister(byte index, byte value)
    {
        logic.Sio* sio = (logic.Sio*)Module1.@new(4u);
        Module1.SioConstruct(sio);
        Module1.SioWriteBankRegister(sio, Module1.RgbBank, index, value);
        Module1.SioDeletingDestroy(sio, 1u);
    }

    /// <summary>
    /// No MSIRGB_MACHINE fails the driver load. A foreign vendor is refused even with no chip, and
    /// a product with no MS number is refused. An unlisted MS number, in parentheses or bare, may
    /// or may not be supported. A listed board with no ChipId fails to load.
    /// </summary>
    [Theory]
    [InlineData(null, Lighting.ErrorCode.DriverLoadFailed)]
    [InlineData("Manufacturer=Other Vendor\nProduct=B000 (MS-7A02)\n" + Machine.Chip, Lighting.ErrorCode.MotherboardVendorNotSupported)]
    [InlineData(Machine.Vendor + "Product=B000\n" + Machine.Chip, Lighting.ErrorCode.MotherboardModelNotSupported)]
    [InlineData(Machine.Vendor + "Product=B000 (MS-7Z99)\n" + Machine.Chip, Lighting.ErrorCode.MotherboardModelMayOrMayNotBeSupported)]
    [InlineData(Machine.Vendor + "Product=MS-7000\n" + Machine.Chip, Lighting.ErrorCode.MotherboardModelMayOrMayNotBeSupported)]
    [InlineData(Machine.Vendor + "Product=B000 (MS-7A02)\n", Lighting.ErrorCode.LoadFailed)]
    [InlineData("Manufacturer=Other Vendor\nProduct=B000\n", Lighting.ErrorCode.MotherboardVendorNotSupported)]
    public void CreateRefusesEachFailureWithItsErrorCode(string description, Lighting.ErrorCode expected)
    {
        if (description == null)
        {
            Environment.SetEnvironmentVariable("MSIRGB_MACHINE", null);
        }
        else
        {
            Machine.Use(description);
        }

        var error = Assert.Throws<Lighting.Exception>(() => new Lighting(false));
        Assert.Equal(expected, error.GetErrorCode());
    }

    [Fact]
    public void IgnoreMbCheckPassesARefusedBoardButNotAMissingChip()
    {
        // True skips the board checks, so a foreign vendor opens with its channels not inverted,
        // but a missing chip still fails.
        Machine.Use("Manufacturer=Other Vendor\nProduct=B000\n" + Machine.Chip);
        using (var other = new Lighting(true))
        {
            Assert.False(other.GetDefaultColourChannelsInvertedSetting());
        }

        Machine.Use("Manufacturer=Other Vendor\nProduct=B000\n");
        Assert.Equal(Lighting.ErrorCode.LoadFailed,
            Assert.Throws<Lighting.Exception>(() => new Lighting(true)).GetErrorCode());
    }

    [Fact]
    public void DefaultInversionComesFromTheBoardTable()
    {
        Assert.True(lighting.GetDefaultColourChannelsInvertedSetting());
        Machine.Use(Machine.Vendor + "Product=B000 (MS-7A01)\n" + Machine.Chip);
        using (var other = new Lighting(false))
        {
            Assert.False(other.GetDefaultColourChannelsInvertedSetting());
        }
    }

    [Fact]
    public void BatchGroupsChangesIntoOneSession()
    {
        // Ending with no batch open returns false, and so does a nested BatchBegin.
        Assert.False(lighting.BatchEnd());
        Assert.True(lighting.BatchBegin());
        Assert.False(lighting.BatchBegin());
        lighting.SetStepDuration(0x123);
        lighting.SetRChannelInverted(true);
        Assert.Equal(0x123, lighting.GetStepDuration());
        Assert.True(lighting.BatchEnd());
        Assert.False(lighting.BatchEnd());
        // The register keeps only the low byte: 0x123 & 0xFF = 0x23.
        Assert.Equal(0x23, ChipRegister(Module1.StepDurationRegister));
        Assert.True(lighting.IsRChannelInverted());
    }

    [Fact]
    public void SetLedEnabledWritesItsBitOfTheChip()
    {
        lighting.SetLedEnabled(true);
        Assert.Equal(Module1.LedEnabledBit, ChipRegister(Module1.ControlRegister) & Module1.LedEnabledBit);
        lighting.SetLedEnabled(false);
        Assert.Equal(0, ChipRegister(Module1.ControlRegister) & Module1.LedEnabledBit);
    }

    [Theory]
    [InlineData('R')]
    [InlineData('G')]
    [InlineData('B')]
    public void EachChannelIsInvertedOnItsOwn(char channel)
    {
        // One channel is inverted and the other two are cleared. The checks show that no inversion
        // leaks into another channel and that the LED-enable bit set first survives.
        lighting.SetLedEnabled(true);
        lighting.SetRChannelInverted(channel == 'R');
        lighting.SetGChannelInverted(channel == 'G');
        lighting.SetBChannelInverted(channel == 'B');
        Assert.Equal(channel == 'R', lighting.IsRChannelInverted());
        Assert.Equal(channel == 'G', lighting.IsGChannelInverted());
        Assert.Equal(channel == 'B', lighting.IsBChannelInverted());
        Assert.Equal(Module1.LedEnabledBit, ChipRegister(Module1.ControlRegister) & Module1.LedEnabledBit);
    }

    [Fact]
    public void BreathingIsRefusedWhileFlashing()
    {
        Assert.True(lighting.SetBreathingModeEnabled(true));
        Assert.True(lighting.IsBreathingModeEnabled());
        Assert.True(lighting.SetBreathingModeEnabled(false));
        // Once flashing is on, enabling breathing is refused while disabling still succeeds.
        // Speed2 stays on the chip for the next constructor to clear.
        lighting.SetFlashingSpeed(Lighting.FlashingSpeed.Speed2);
        Assert.False(lighting.SetBreathingModeEnabled(true));
        Assert.False(lighting.IsBreathingModeEnabled());
        Assert.True(lighting.SetBreathingModeEnabled(false));
    }

    [Fact]
    public void StepDurationKeepsNineBitsAndRefusesMore()
    {
        // 511 fits in nine bits. 512 is refused and keeps 0x100, whose low byte 0 is what the step
        // register holds.
        Assert.True(lighting.SetStepDuration(Lighting.STEP_DURATION_MAX_VALUE));
        Assert.Equal(511, lighting.GetStepDuration());
        Assert.True(lighting.SetStepDuration(0x100));
        Assert.False(lighting.SetStepDuration(512));
        Assert.Equal(0x100, lighting.GetStepDuration());
        Assert.Equal(0, ChipRegister(Module1.StepDurationRegister));
    }

    [Fact]
    public void FlashingSpeedIsReadAsTheChipHoldsIt()
    {
        lighting.SetFlashingSpeed(Lighting.FlashingSpeed.Speed6);
        Assert.Equal(Lighting.FlashingSpeed.Speed6, lighting.GetFlashingSpeed());
        // A value written straight to the chip reads back cast to the enum, so the getter reads
        // the register rather than a kept copy.
        SetChipRegister(Module1.FlashingSpeedRegister, 7);
        Assert.Equal((Lighting.FlashingSpeed)7, lighting.GetFlashingSpeed());
    }

    [Fact]
    public void DisposeReleasesTheSioThenTheNativeBlock()
    {
        Machine.Use(Machine.Listed);
        var other = new Lighting(false);
        // The private lighting field points at the native block, whose first 4-byte slot holds the
        // Sio pointer.
        void* native = Pointer.Unbox(typeof(Lighting).GetField("lighting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(other));
        void* sio = (void*)*(int*)native;
        other.Dispose();
        // Freed blocks are pooled by rounded size, so the next 4-byte and 64-byte requests return
        // the blocks Dispose released. Deleting them again restores the pools.
        void* reusedSio = Module1.@new(4u);
        void* reusedNative = Module1.@new(64u);
        Module1.delete(reusedSio, 4u);
        Module1.delete(reusedNative, 64u);
        Assert.True(sio == reusedSio);
        Assert.True(native == reusedNative);
    }

    [Fact]
    public void DisposeTwiceFreesOnceAndLaterCallsTouchNoFreedBlock()
    {
        Machine.Use(Machine.Listed);
        var other = new Lighting(false);
        other.Dispose();
        other.Dispose();
        // A second free would put the native block twice in the 64-byte pool, and then both
        // requests would return the same address.
        void* first = Module1.@new(64u);
        void* second = Module1.@new(64u);
        Module1.delete(first, 64u);
        Module1.delete(second, 64u);
        Assert.True(first != second);
        Assert.Throws<NullReferenceException>(() => other.SetLedEnabled(true));
    }
}
