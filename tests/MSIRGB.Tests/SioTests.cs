using System;
using Xunit;

public unsafe class SioTests : IDisposable
{
    private readonly logic.Sio* sio;

    public SioTests()
    {
        Machine.Use(Machine.Listed);
        sio = (logic.Sio*)Module1.@new(4u);
        Module1.SioConstruct(sio);
    }

    public void Dispose()
    {
        Module1.SioDeletingDestroy(sio, 1u);
    }

    [Fact]
    public void ConstructThrowsWithoutAMachineDescription()
    {
        Environment.SetEnvironmentVariable("MSIRGB_MACHINE", null);
        logic.Sio* other = (logic.Sio*)Module1.@new(4u);
        // Any exception type passes. Because construction failed, the raw block is only freed, not
        // destroyed.
        Assert.ThrowsAny<Exception>(() => Module1.SioConstruct(other));
        Module1.delete(other, 4u);
    }

    [Fact]
    public void ConstructOpensTheChipsPorts()
    {
        Module1.SioEnterConfig(sio);
        // The high byte is shifted by 8 and joined with the low byte: 0xA5 << 8 | 0xC1 = 0xA5C1.
        int chipId = Module1.SioReadRegister(sio, Module1.ChipIdHighRegister) << 8
            | Module1.SioReadRegister(sio, Module1.ChipIdLowRegister);
        Module1.SioExitConfig(sio);
        Assert.Equal(0xA5C1, chipId);
    }

    [Fact]
    public void BankRegistersAreKeptPerBank()
    {
        Module1.SioWriteBankRegister(sio, 0x0A, 0xE4, 0x5A);
        Module1.SioWriteBankRegister(sio, 0x0C, 0xE4, 0xA5);
        Assert.Equal(0x5A, Module1.SioReadBankRegister(sio, 0x0A, 0xE4));
        Assert.Equal(0xA5, Module1.SioReadBankRegister(sio, 0x0C, 0xE4));
    }

    [Fact]
    public void ASessionReachesTheSameRegisterOfTheSelectedBank()
    {
        Module1.SioEnterConfig(sio);
        Module1.SioSelectBank(sio, 0x0A);
        Module1.SioWriteRegister(sio, 0xE5, 0x3C);
        Module1.SioExitConfig(sio);
        Assert.Equal(0x3C, Module1.SioReadBankRegister(sio, 0x0A, 0xE5));

        Module1.SioWriteBankRegister(sio, 0x0A, 0xE6, 0xC3);
        Module1.SioEnterConfig(sio);
        Module1.SioSelectBank(sio, 0x0A);
        Assert.Equal(0xC3, Module1.SioReadRegister(sio, 0xE6));
        Module1.SioExitConfig(sio);
    }

    [Fact]
    public void BankAccessLeavesConfigurationMode()
    {
        Module1.SioWriteBankRegister(sio, 0x0A, 0xE7, 0x11);
        // The bank helper leaves configuration mode, so this write is dropped and plain reads give
        // 0xFF. The bank read of 0x11 shows that 0x22 never landed.
        Module1.SioWriteRegister(sio, 0xE7, 0x22);
        Assert.Equal(0xFF, Module1.SioReadRegister(sio, 0xE7));
        Assert.Equal(0x11, Module1.SioReadBankRegister(sio, 0x0A, 0xE7));
        Assert.Equal(0xFF, Module1.SioReadRegister(sio, 0xE7));
    }
}
