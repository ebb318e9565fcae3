using System;
using MSIRGB;

// Creates a Lighting on the machine that MSIRGB_MACHINE names, sets each setting once in a batch,
// then reads each back from the chip.
using (var lighting = new Lighting(false))
{
    Console.WriteLine($"Default channels inverted: {lighting.GetDefaultColourChannelsInvertedSetting()}");
    lighting.BatchBegin();
    lighting.SetLedEnabled(true);
    lighting.SetRChannelInverted(true);
    lighting.SetGChannelInverted(false);
    lighting.SetBChannelInverted(true);
    lighting.SetFlashingSpeed(Lighting.FlashingSpeed.Disabled);
    lighting.SetBreathingModeEnabled(true);
    lighting.SetStepDuration(300);
    lighting.BatchEnd();
    Console.WriteLine($"R/G/B inverted: {lighting.IsRChannelInverted()}/{lighting.IsGChannelInverted()}/{lighting.IsBChannelInverted()}");
    Console.WriteLine($"Breathing: {lighting.IsBreathingModeEnabled()}");
    Console.WriteLine($"Step duration: {lighting.GetStepDuration()}");
    Console.WriteLine($"Flashing speed: {lighting.GetFlashingSpeed()}");
}
