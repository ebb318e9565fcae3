internal partial class Module1
{
    /// <summary>
    /// Compares two character ranges: CharCompare over the shorter length, then the shorter range
    /// orders first.
    /// </summary>
    internal static unsafe int CharRangeCompare(char* _Left, uint _Left_size, char* _Right, uint _Right_size)
    {
        int result = CharCompare(_Left, _Right, _Left_size < _Right_size ? _Left_size : _Right_size);
        if (result != 0 || _Left_size == _Right_size)
        {
            return result;
        }

        return _Left_size < _Right_size ? -1 : 1;
    }

    /// <summary>
    /// Builds a wide string of _Count characters: inline while they fit below capacity 8, else in a
    /// heap buffer of capacity _Count reached through the pointer at offset 0.
    /// </summary>
    internal static unsafe void StringConstruct(std.wstring* self, char* _Ptr, uint _Count)
    {
        uint capacity = 7u;
        char* data = (char*)self;
        if (_Count > capacity)
        {
            capacity = _Count;
            data = (char*)@new((capacity + 1u) * 2u);
            *(int*)self = (int)data;
        }

        System.Buffer.MemoryCopy(_Ptr, data, _Count * 2u, _Count * 2u);
        data[_Count] = '\0';
        *(int*)((nint)self + 16) = (int)_Count;
        *(int*)((nint)self + 20) = (int)capacity;
    }

    internal static unsafe void StringDestroy(std.wstring* self)
    {
        uint capacity = (uint)(*(int*)((nint)self + 20));
        if (8u <= capacity)
        {
            delete((void*)(*(int*)self), (capacity + 1u) * 2u);
        }
    }

    /// <summary>
    /// Copy-constructs a wide string.
    /// </summary>
    internal static unsafe void StringCopyConstruct(std.wstring* self, std.wstring* _Right)
    {
        char* data = (char*)_Right;
        if (8u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            data = (char*)(*(int*)_Right);
        }

        StringConstruct(self, data, (uint)(*(int*)((nint)_Right + 16)));
    }

    /// <summary>
    /// Frees every node of the list but its head, whose links are left for the caller to reset.
    /// </summary>
    internal static unsafe void ListFreeNodes(std.je* _Al, std.ix* _Head)
    {
        std.ix* node = (std.ix*)(*(int*)_Head);
        while (node != _Head)
        {
            std.ix* next = (std.ix*)(*(int*)node);
            FreeIxNode(_Al, node);
            node = next;
        }
    }

    /// <summary>
    /// Empties the hash table: frees its nodes, then HashReset. The bucket count and mask stay.
    /// </summary>
    internal static unsafe void HashClear(std.hd* s)
    {
        ListFreeNodes((std.je*)((nint)s + 4), (std.ix*)(*(int*)((nint)s + 4)));
        HashReset(s);
    }

    /// <summary>
    /// Relinks the list head to itself, sets the size to 0 and points every bucket pair at the head.
    /// </summary>
    internal static unsafe void HashReset(std.hd* s)
    {
        int head = *(int*)((nint)s + 4);
        *(int*)head = head;
        *(int*)(head + 4) = head;
        *(int*)((nint)s + 8) = 0;
        for (int* bucket = (int*)(*(int*)((nint)s + 12)); bucket < (int*)(*(int*)((nint)s + 16)); bucket++)
        {
            *bucket = head;
        }
    }

    /// <summary>
    /// The bucket pair (first, last) of a hash value; an empty bucket holds the list head.
    /// </summary>
    internal static unsafe int* HashBucket(std.hd* s, uint _Hashval)
    {
        return (int*)(*(int*)((nint)s + 12) + (int)(_Hashval & (uint)(*(int*)((nint)s + 24))) * 8);
    }

    /// <summary>
    /// Bucket count wanted for _For_size elements: at least 8, the current count when it suffices,
    /// else eight times it while that is small and enough, else the minimum.
    /// </summary>
    internal static unsafe uint HashWantedBuckets(std.hd* s, uint _For_size)
    {
        uint current = HashBucketCount(s);
        uint wanted = System.Math.Max(HashMinBuckets(s, _For_size), 8u);
        if (current >= wanted)
        {
            return current;
        }

        return current < 512u && current * 8u >= wanted ? current * 8u : wanted;
    }

    /// <summary>
    /// Rehashes into the next power of two of _Buckets: a new bucket vector (mask at 24, count at
    /// 28), then every node is linked in again through HashInsertNode.
    /// </summary>
    internal static unsafe void HashRehash(std.hd* s, uint _Buckets)
    {
        uint count = 1u << (int)CeilingOfLog2(_Buckets);
        int first = *(int*)((nint)s + 12);
        if (first != 0)
        {
            delete((void*)first, (uint)(*(int*)((nint)s + 20) - first));
        }

        std.gt* vector = AllocateListIterators((std.jd*)((nint)s + 12), count * 2u);
        *(int*)((nint)s + 12) = (int)vector;
        *(int*)((nint)s + 16) = (int)vector + (int)count * 8;
        *(int*)((nint)s + 20) = (int)vector + (int)count * 8;
        *(int*)((nint)s + 24) = (int)count - 1;
        *(int*)((nint)s + 28) = (int)count;
        std.ix* head = (std.ix*)(*(int*)((nint)s + 4));
        std.ix* node = (std.ix*)(*(int*)head);
        HashReset(s);
        while (node != head)
        {
            std.ix* next = (std.ix*)(*(int*)node);
            uint hash = FnvHashByte((byte*)node + 8);
            HashInsertNode(s, hash, (std.ix*)(*HashBucket(s, hash)), node);
            node = next;
        }
    }

    /// <summary>
    /// Inserts the key with its Colour, or assigns the Colour when the key is present. t receives
    /// the node and whether it was inserted.
    /// </summary>
    internal static unsafe void HashInsertOrAssign(std.hc* s, std.jm* t, byte* _Keyval, logic.Lighting.Colour* _Mapval)
    {
        std.hd* table = (std.hd*)s;
        uint hash = FnvHashByte(_Keyval);
        int* bucket = HashBucket(table, hash);
        std.ix* node = null;
        if (*bucket != *(int*)((nint)table + 4))
        {
            node = (std.ix*)(*bucket);
            while (node != null && *((byte*)node + 8) != *_Keyval)
            {
                node = (int)node == bucket[1] ? null : (std.ix*)(*(int*)node);
            }
        }

        *((byte*)t + 4) = (byte)(node == null ? 1 : 0);
        if (node == null)
        {
            node = AllocateIxNodes((std.je*)((nint)table + 4), 1u);
            *((byte*)node + 8) = *_Keyval;
            if (HashNeedsRehash(table))
            {
                HashGrowForInsert(table);
            }

            HashInsertNode(table, hash, (std.ix*)(*HashBucket(table, hash)), node);
        }

        System.Buffer.MemoryCopy(_Mapval, (byte*)node + 9, 3, 3);
        *(int*)t = (int)node;
    }

    /// <summary>
    /// Inserts a copy of the 28-byte pair (wide-string key, MbFlags) unless its key is present: a
    /// 44-byte node with the pair at 16, below the leaf where the key belongs. The head's left and
    /// right stay the smallest and largest node. The tree is not rebalanced: the board table holds
    /// a handful of keys, so the hint is not needed either.
    /// </summary>
    internal static unsafe void MapInsertHint(std.hm* s, std.ia* _Where, std.gk* _Val)
    {
        std.ia* head = (std.ia*)(*(int*)s);
        std.ia* parent = head;
        bool left = true;
        for (std.ia* node = (std.ia*)(*(int*)((nint)head + 4)); *((sbyte*)node + 13) == 0;)
        {
            parent = node;
            left = StringLessThan((std.wstring*)_Val, (std.wstring*)((nint)node + 16));
            if (!left && !StringLessThan((std.wstring*)((nint)node + 16), (std.wstring*)_Val))
            {
                return;
            }

            node = (std.ia*)(*(int*)((nint)node + (left ? 0 : 8)));
        }

        CheckMaxSizeHm(s);
        std.ia* inserted = AllocateIaNodes((std.ij*)s, 1u);
        StringCopyConstruct((std.wstring*)((nint)inserted + 16), (std.wstring*)_Val);
        *(int*)((nint)inserted + 40) = *(int*)((nint)_Val + 24);
        *(int*)inserted = (int)head;
        *(int*)((nint)inserted + 4) = (int)parent;
        *(int*)((nint)inserted + 8) = (int)head;
        *(short*)((nint)inserted + 12) = 0;
        *(int*)((nint)s + 4) = *(int*)((nint)s + 4) + 1;
        if (parent == head)
        {
            *(int*)((nint)head + 4) = (int)inserted;
        }
        else
        {
            *(int*)((nint)parent + (left ? 0 : 8)) = (int)inserted;
        }

        if (parent == head || left && *(int*)head == (int)parent)
        {
            *(int*)head = (int)inserted;
        }

        if (parent == head || !left && *(int*)((nint)head + 8) == (int)parent)
        {
            *(int*)((nint)head + 8) = (int)inserted;
        }
    }

    /// <summary>
    /// Floor of log2; 0 counts as 1.
    /// </summary>
    internal static uint FloorOfLog2(uint _Value)
    {
        return (uint)System.Numerics.BitOperations.Log2(_Value | 1u);
    }
}
