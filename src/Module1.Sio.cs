internal partial class Module1
{
    /// <summary>
    /// Stores the driver address at offset 0 of self, the only field of the 4-byte Sio, and returns
    /// self; every other method here reads the driver back from that field.
    /// </summary>
    internal static unsafe logic.Sio* SioConstruct(logic.Sio* self)
    {
        // Allocates 8 bytes for the driver object. If IsaDrvOpen throws, the finally block frees the
        // raw memory so it is not leaked; once construction succeeds, ownership passes to the
        // pointer stored in self.
        logic.IsaDrv* memory = (logic.IsaDrv*)@new(8u);
        logic.IsaDrv* driver;

        bool constructed = false;
        try
        {
            if (memory != null)
            {
                driver = IsaDrvOpen(memory);
                constructed = true;
            }
            else
            {
                driver = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, 8u);
            }
        }

        *(int*)self = (int)driver;
        return self;
    }

    /// <summary>
    /// Runs a whole configuration session per call: enter, select the bank with the same two writes
    /// as SioSelectBank, read the register, then write 170 to port 78 as SioExitConfig does.
    /// Lighting uses it outside a batch; inside one, SioReadRegister works in the session Begin
    /// opened.
    /// </summary>
    internal static unsafe byte SioReadBankRegister(logic.Sio* self, byte bank, byte index)
    {
        SioEnterConfig(self);
        logic.IsaDrv* driver = (logic.IsaDrv*)(*(int*)self);
        IsaDrvWritePort(driver, 78, 7);
        IsaDrvWritePort(driver, 79, bank);
        IsaDrvWritePort(driver, 78, index);
        byte value = IsaDrvReadPort(driver, 79);
        IsaDrvWritePort(driver, 78, 170);
        return value;
    }

    /// <summary>
    /// Runs the same session as SioReadBankRegister, with a write to port 79 in place of the read.
    /// </summary>
    internal static unsafe void SioWriteBankRegister(logic.Sio* self, byte bank, byte index, byte data)
    {
        SioEnterConfig(self);
        logic.IsaDrv* driver = (logic.IsaDrv*)(*(int*)self);
        IsaDrvWritePort(driver, 78, 7);
        IsaDrvWritePort(driver, 79, bank);
        IsaDrvWritePort(driver, 78, index);
        IsaDrvWritePort(driver, 79, data);
        IsaDrvWritePort(driver, 78, 170);
    }

    internal static unsafe void SioEnterConfig(logic.Sio* self)
    {
        logic.IsaDrv* driver = (logic.IsaDrv*)(*(int*)self);
        // ConstructLighting and Begin call this before any indexed register access and pair it
        // with SioExitConfig.
        IsaDrvWritePort(driver, 78, 135);
        IsaDrvWritePort(driver, 78, 135);
    }

    internal static unsafe void SioExitConfig(logic.Sio* self)
    {
        IsaDrvWritePort((logic.IsaDrv*)(*(int*)self), 78, 170);
    }

    internal static unsafe void SioSelectBank(logic.Sio* self, byte bank)
    {
        logic.IsaDrv* driver = (logic.IsaDrv*)(*(int*)self);
        IsaDrvWritePort(driver, 78, 7);
        IsaDrvWritePort(driver, 79, bank);
    }

    internal static unsafe byte SioReadRegister(logic.Sio* self, byte index)
    {
        logic.IsaDrv* driver = (logic.IsaDrv*)(*(int*)self);
        // Port 78 takes the register index and port 79 then carries its value, so the index write
        // has to come first; the bank is whichever one was selected last in the open session.
        IsaDrvWritePort(driver, 78, index);
        return IsaDrvReadPort(driver, 79);
    }

    internal static unsafe void SioWriteRegister(logic.Sio* self, byte index, byte data)
    {
        logic.IsaDrv* driver = (logic.IsaDrv*)(*(int*)self);
        IsaDrvWritePort(driver, 78, index);
        IsaDrvWritePort(driver, 79, data);
    }
}
