// Stand-ins for runtime members whose callers no public Lighting call reaches: exception_ptr, the
// COM error, VARIANT and the stream buffer.
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void __ExceptionPtrDestroy(void* _Ptr)
    {
    }

    internal static unsafe void __ExceptionPtrCopy(void* _Dest, void* _Src)
    {
        *(long*)_Dest = *(long*)_Src;
    }

    internal static void _com_issue_error(int hr)
    {
        throw new COMException(null, hr);
    }

    internal static unsafe void VariantInit(tagVARIANT* pvarg)
    {
        *pvarg = default;
    }

    /// <summary>
    /// Copies bits only, unlike Windows VariantCopy, which clears the destination and duplicates
    /// strings and interface references.
    /// </summary>
    internal static unsafe int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
    {
        *pvargDest = *pvargSrc;
        return 0;
    }

    internal static unsafe sbyte* StreamBufNext(std.ce* s)
    {
        return null;
    }

    internal static unsafe sbyte* StreamBufBegin(std.ce* s)
    {
        return null;
    }

    internal static unsafe void StreamBufBump(std.ce* s, int _Off)
    {
    }

    internal static unsafe void StringBufDestroySx(std.sx* s)
    {
    }

    internal static unsafe void StringBufDestroySy(std.sy* s)
    {
    }

    internal static unsafe void StreamBufDestroy(std.cj* s)
    {
    }
}
