// Stand-in for the C++ runtime heap: operator new and delete, the big-block allocator
// AllocateLarge and the length errors. The 32-bit layout keeps pointers in 4-byte slots, so every block comes from one
// region mapped below 2^31; a freed block is kept by its size and handed out again.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    private const uint HeapSize = 64u << 20;

    private static readonly object heapLock = new object();

    private static readonly Dictionary<uint, Stack<uint>> heapFreeBlocks = new Dictionary<uint, Stack<uint>>();

    private static uint heapNext;

    private static uint heapEnd;

    [DllImport("libc", SetLastError = true)]
    private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

    /// <summary>
    /// The block a request takes: its size rounded up to 8 bytes, at least 8.
    /// </summary>
    private static uint HeapBlockSize(uint size)
    {
        return (Math.Max(size, 1u) + 7u) & ~7u;
    }

    internal static unsafe void* @new(uint size)
    {
        uint block = HeapBlockSize(size);
        lock (heapLock)
        {
            if (heapFreeBlocks.TryGetValue(block, out Stack<uint> free) && free.Count != 0)
            {
                return (void*)free.Pop();
            }

            if (heapEnd == 0u)
            {
                // PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, with a low address as the hint.
                nint region = mmap(0x10000000, HeapSize, 3, 0x22, -1, 0);
                if (region == -1 || region + HeapSize > 0x80000000L)
                {
                    throw new OutOfMemoryException("no heap region below 2^31");
                }

                heapNext = (uint)region;
                heapEnd = (uint)region + HeapSize;
            }

            if (heapEnd - heapNext < block)
            {
                throw new OutOfMemoryException();
            }

            heapNext += block;
            return (void*)(heapNext - block);
        }
    }

    internal static unsafe void delete(void* ptr, uint size)
    {
        if (ptr == null)
        {
            return;
        }

        uint block = HeapBlockSize(size);
        lock (heapLock)
        {
            if (!heapFreeBlocks.TryGetValue(block, out Stack<uint> free))
            {
                heapFreeBlocks[block] = free = new Stack<uint>();
            }

            free.Push((uint)ptr);
        }
    }

    internal static unsafe void* AllocateLarge(uint size)
    {
        return @new(size);
    }

    internal static void ThrowBadArrayNewLength()
    {
        throw new OverflowException("array new length");
    }

    internal static void ThrowLengthError()
    {
        throw new InvalidOperationException("map/set too long");
    }
}
