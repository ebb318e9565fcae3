/*
 * Checks the native wide-string find and compare on managed strings copied into native memory.
 */
using System;
using Xunit;

public unsafe class StringTests
{
    private delegate T Check<T>(std.wstring* left, std.wstring* right);

    /// <summary>
    /// Runs the check on two wide strings in native memory, as the native code keeps them.
    /// </summary>
    private static T WithStrings<T>(string left, string right, Check<T> check)
    {
        // One 48-byte block holds both strings, with strings + 1 as the second. The finally
        // destroys both before freeing the block, even when the check throws.
        std.wstring* strings = (std.wstring*)Module1.@new(48u);
        Module1.StringFromManaged(strings, left);
        Module1.StringFromManaged(strings + 1, right);
        try
        {
            return check(strings, strings + 1);
        }
        finally
        {
            Module1.StringDestroy(strings);
            Module1.StringDestroy(strings + 1);
            Module1.delete(strings, 48u);
        }
    }

    /// <summary>
    /// Find gives the first match at or after the offset, or uint.MaxValue when there is none.
    /// "aaab" finds "aab" at 1 after the failed start at 0. An empty needle matches at offset 2 of
    /// "abc" but not at 4, past the end. A match at 4 is missed when searching from offset 5.
    /// </summary>
    [Theory]
    [InlineData("B000 (MS-7A02)", "MS-7", 0u, 6u)]
    [InlineData("MS-7 and MS-7", "MS-7", 1u, 9u)]
    [InlineData("aaab", "aab", 0u, 1u)]
    [InlineData("MS-7", "MS-7", 0u, 0u)]
    [InlineData("abc", "", 2u, 2u)]
    [InlineData("abc", "", 4u, uint.MaxValue)]
    [InlineData("B000 (MS-6)", "MS-7", 0u, uint.MaxValue)]
    [InlineData("MS-", "MS-7", 0u, uint.MaxValue)]
    [InlineData("abc MS-7", "MS-7", 5u, uint.MaxValue)]
    public void StringFindGivesTheFirstMatchFromTheOffset(string haystack, string needle, uint offset, uint expected)
    {
        Assert.Equal(expected, WithStrings(haystack, needle, (left, right) => Module1.StringFind(left, right, offset)));
    }

    /// <summary>
    /// Comparison is ordinal by code unit, so 'a' (0x61) sorts after 'B' (0x42), and a proper
    /// prefix sorts first.
    /// </summary>
    [Theory]
    [InlineData("MS-7A02", "MS-7A02", 0)]
    [InlineData("MS-7A01", "MS-7A02", -1)]
    [InlineData("MS-7", "MS-7A02", -1)]
    [InlineData("MS-7A02 long", "MS-7A02", 1)]
    [InlineData("a", "B", 1)]
    [InlineData("Micro-Star International Co., Ltd.", "Micro-Star International Co., Ltd.", 0)]
    [InlineData("Micro-Star International Co., Ltd", "Micro-Star International Co., Ltd.", -1)]
    public void StringCompareOrdersByCodeUnitsThenLength(string left, string right, int expected)
    {
        Assert.Equal(expected, Math.Sign(WithStrings(left, right, (l, r) => Module1.StringCompare(l, r))));
    }
}
