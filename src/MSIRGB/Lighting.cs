/*
 * Wraps a native lighting object behind a managed IDisposable class. The constructor allocates a
 * 64-byte native block and constructs the object in it, and every public method passes the stored
 * pointer to a matching Module1 function and returns its result. Each method ends with
 * GC.KeepAlive(this), which keeps the wrapper reachable until the native call has returned. The
 * class has no finalizer, so the native object is freed only when Dispose is called.
 */
using System;

#pragma warning disable 1591
#pragma warning disable 1573

namespace MSIRGB
{
    public class Lighting : IDisposable
    {
        /// <summary>
        /// Upper value for the step duration: 511 is 2^9 − 1. SetStepDuration does not compare
        /// against it and passes its argument to the native side unchanged.
        /// </summary>
        public const ushort STEP_DURATION_MAX_VALUE = 511;

        /// <summary>
        /// Disabled is 0 and Speed1–Speed6 are 1–6. The values are cast by number to and from the
        /// native enum, so the order must match it.
        /// </summary>
        public enum FlashingSpeed : byte
        {
            Disabled,
            Speed1,
            Speed2,
            Speed3,
            Speed4,
            Speed5,
            Speed6
        }

        /// <summary>
        /// Implicitly numbered from 0 for DriverLoadFailed up to 4 for LoadFailed.
        /// </summary>
        public enum ErrorCode
        {
            DriverLoadFailed,
            MotherboardVendorNotSupported,
            MotherboardModelNotSupported,
            MotherboardModelMayOrMayNotBeSupported,
            LoadFailed,
        }

        /// <summary>
        /// Carries only an ErrorCode, with an empty message; callers read the cause through
        /// GetErrorCode.
        /// </summary>
        public class Exception : System.Exception
        {
            private ErrorCode ec;

            public Exception(ErrorCode ec) : base("")
            {
                this.ec = ec;
            }

            public ErrorCode GetErrorCode()
            {
                return ec;
            }
        }

        /// <summary>
        /// Points at the native object inside the 64-byte block; ReleaseNativeLighting sets it to
        /// null.
        /// </summary>
        private unsafe logic.Lighting* lighting;

        /// <summary>
        /// Creates the native object in a 64-byte block, which is freed again if construction throws.
        /// </summary>
        public Lighting(bool ignoreMbCheck)
        {
            unsafe
            {
                logic.Lighting* p = (logic.Lighting*)Module1.@new(64u);
                try
                {
                    // The field is assigned only if ConstructLighting returns, so after a throw it
                    // is left unchanged.
                    lighting = Module1.ConstructLighting(p, ignoreMbCheck);
                }
                catch
                {
                    Module1.delete(p, 64u);
                    throw;
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The native object is torn down before its 64-byte block is freed. Reversing the two
        /// would run teardown on freed memory. The pointer is cleared after, so a null pointer
        /// skips both steps on a second call.
        /// </summary>
        private void ReleaseNativeLighting()
        {
            unsafe
            {
                logic.Lighting* p = lighting;
                if (p != null)
                {
                    Module1.DestroyLighting(p);
                    Module1.delete(p, 64u);
                    lighting = null;
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns the native Begin result; BatchEnd forwards to the matching End call.
        /// </summary>
        public bool BatchBegin()
        {
            unsafe
            {
                bool result = Module1.Begin(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        public void SetLedEnabled(bool enable)
        {
            unsafe
            {
                Module1.SetLedEnabled(lighting, enable);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads the native default for channel inversion; the per-channel Set and Is methods below
        /// then change or query R, G and B separately.
        /// </summary>
        public bool GetDefaultColourChannelsInvertedSetting()
        {
            unsafe
            {
                bool result = Module1.GetDefaultColourChannelsInvertedSetting(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        public void SetRChannelInverted(bool inverted)
        {
            unsafe
            {
                Module1.SetRChannelInverted(lighting, inverted);
                GC.KeepAlive(this);
            }
        }

        public void SetGChannelInverted(bool inverted)
        {
            unsafe
            {
                Module1.SetGChannelInverted(lighting, inverted);
                GC.KeepAlive(this);
            }
        }

        public void SetBChannelInverted(bool inverted)
        {
            unsafe
            {
                Module1.SetBChannelInverted(lighting, inverted);
                GC.KeepAlive(this);
            }
        }

        public bool IsRChannelInverted()
        {
            unsafe
            {
                bool result = Module1.IsRChannelInverted(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        public bool IsGChannelInverted()
        {
            unsafe
            {
                bool result = Module1.IsGChannelInverted(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        public bool IsBChannelInverted()
        {
            unsafe
            {
                bool result = Module1.IsBChannelInverted(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Returns the native success flag; IsBreathingModeEnabled reads the state back.
        /// </summary>
        public bool SetBreathingModeEnabled(bool enabled)
        {
            unsafe
            {
                bool result = Module1.SetBreathingModeEnabled(lighting, enabled);
                GC.KeepAlive(this);
                return result;
            }
        }

        public bool IsBreathingModeEnabled()
        {
            unsafe
            {
                bool result = Module1.IsBreathingModeEnabled(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Forwards the 16-bit value as given, so a value above STEP_DURATION_MAX_VALUE reaches the
        /// native call unchanged.
        /// </summary>
        public bool SetStepDuration(ushort stepDuration)
        {
            unsafe
            {
                bool result = Module1.SetStepDuration(lighting, stepDuration);
                GC.KeepAlive(this);
                return result;
            }
        }

        public ushort GetStepDuration()
        {
            unsafe
            {
                ushort result = Module1.GetStepDuration(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        public void SetFlashingSpeed(FlashingSpeed flashSpeed)
        {
            unsafe
            {
                // Converts by numeric value, for example Speed3 (3) becomes native value 3.
                Module1.SetFlashingSpeed(lighting, (logic.Lighting.FlashingSpeed)flashSpeed);
                GC.KeepAlive(this);
            }
        }

        public FlashingSpeed GetFlashingSpeed()
        {
            unsafe
            {
                // A native value outside 0–6 still converts, giving a FlashingSpeed that has no
                // name.
                FlashingSpeed result = (FlashingSpeed)Module1.GetFlashingSpeed(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        public bool BatchEnd()
        {
            unsafe
            {
                bool result = Module1.End(lighting);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Releases the native object only when disposing is true; Dispose(false) does nothing
        /// here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseNativeLighting();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize has no effect on this class itself, because it declares no
            // finalizer.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
