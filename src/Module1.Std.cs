internal partial class Module1
{
    /// <summary>
    /// The node pointer is zeroed before allocating so that an exception from the allocator leaves
    /// the holder empty and safe to destroy.
    /// </summary>
    internal static unsafe void NodeHolderKlAllocate(std.kl* self)
    {
        *(int*)((nint)self + 4) = 0;
        int allocator = *(int*)self;
        *(int*)((nint)self + 4) = (int)AllocateJoNodes((std.ja*)allocator, 1u);
    }

    /// <summary>
    /// Hands the node to the caller and clears the holder, so its destroy step will not free the
    /// node.
    /// </summary>
    internal static unsafe std.jo* NodeHolderKlRelease(std.kl* self)
    {
        int node = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return (std.jo*)node;
    }

    internal static unsafe std.kl* NodeHolderKlConstruct(std.kl* self, std.ja* _Al_)
    {
        *(int*)self = (int)_Al_;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe void NodeHolderKmDestroy(std.km* self)
    {
        NodeHolderKnDestroy((std.kn*)self);
    }

    internal static unsafe std.ix* NodeHolderKnRelease(std.kn* self)
    {
        int node = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return (std.ix*)node;
    }

    internal static unsafe std.ie* HiAsIe(std.hi* self)
    {
        return (std.ie*)self;
    }

    internal static unsafe std.ik* HiAsIk(std.hi* self)
    {
        return (std.ik*)self;
    }

    internal static unsafe std.ib* IbConstruct(std.ib* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringLess(std.ik* self, std.wstring* _Left, std.wstring* _Right)
    {
        return StringCompare(_Left, _Right) < 0;
    }

    internal static unsafe void CheckMaxSizeHm(std.hm* self)
    {
        // Reaching the maximum element count makes ThrowLengthError report the error before an
        // insert can overflow.
        if (97612893 == *(int*)((nint)self + 4))
        {
            ThrowLengthError();
        }
    }

    internal static unsafe std.ij* IjConstruct(std.ij* self)
    {
        return self;
    }

    internal static unsafe std.ji* JiConstruct(std.ji* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe void HashGrowForInsert(std.hd* self)
    {
        // Growing for one more element: the target bucket count comes from HashWantedBuckets for
        // size + 1, so the check runs before the element counter is bumped in HashInsertNode.
        uint size = (uint)(*(int*)((nint)self + 8) + 1);
        HashRehash(self, HashWantedBuckets(self, size));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HashNeedsRehash(std.hd* self)
    {
        // The max load factor is the float stored at offset 0; size + 1 counts the element about
        // to be inserted, so a rehash is requested before the table would exceed the limit.
        // Example: factor 1.0, 8 buckets and 8 elements gives 9 / 8 = 1.125, which needs a rehash.
        float maxLoadFactor = *(float*)self;
        double size = (double)(float)(uint)(*(int*)((nint)self + 8) + 1);
        double bucketCount = (double)(float)(uint)(*(int*)((nint)self + 28));
        return maxLoadFactor < size / bucketCount;
    }

    internal static unsafe std.ix* HashInsertNode(std.hd* self, uint _Hashval, std.ix* _Insert_before,
        std.ix* _Newnode)
    {
        // The new node is linked into the doubly linked list just before _Insert_before: offset 0
        // holds the next link and offset 4 the previous link. All four links change before the
        // bucket is touched, so previous must be read first.
        std.ix* previous = (std.ix*)(*(int*)((nint)_Insert_before + 4));
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((nint)_Newnode + 4) = (int)previous;
        *(int*)previous = (int)_Newnode;
        *(int*)((nint)_Insert_before + 4) = (int)_Newnode;
        std.gt* buckets = (std.gt*)(*(int*)((nint)self + 12));
        // The bucket index is the hash masked with the value at offset 24, which only works as a
        // modulo if the bucket count is a power of two. Each bucket is 8 bytes: a first node and a
        // last node.
        std.gt* bucket = (std.gt*)((*(int*)((nint)self + 24) & (int)_Hashval) * 8 + (nint)buckets);
        uint bucketFirst = (uint)(*(int*)bucket);
        // A bucket whose first entry equals the list head stored at offset 4 is empty, so the new
        // node becomes both its first and its last entry.
        if ((int)bucketFirst == *(int*)((nint)self + 4))
        {
            *(int*)bucket = (int)_Newnode;
            *(int*)((nint)bucket + 4) = (int)_Newnode;
        }
        else if ((nint)bucketFirst == (nint)_Insert_before)
        {
            *(int*)bucket = (int)_Newnode;
        }
        else if ((nint)(uint)(*(int*)((nint)bucket + 4)) == (nint)previous)
        {
            *(int*)((nint)bucket + 4) = (int)_Newnode;
        }

        return _Newnode;
    }

    internal static unsafe std.kp* HzMakeIterator(std.hz* self, std.kp* result, std.ix* _Where)
    {
        *(int*)result = (int)_Where;
        return result;
    }

    internal static unsafe uint StringFind(std.wstring* self, std.wstring* _Right, uint _Off)
    {
        // Offset 16 holds the length and offset 20 the capacity. A capacity of 8 or more means the
        // characters live on the heap, reached through the pointer at offset 0; below that they
        // sit inline in the object (the small-buffer case).
        uint rightSize = (uint)(*(int*)((nint)_Right + 16));
        char* rightData = (char*)_Right;
        if (8u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            rightData = (char*)(*(int*)_Right);
        }

        uint leftSize = (uint)(*(int*)((nint)self + 16));
        char* leftData = (char*)self;
        if (8u <= (uint)(*(int*)((nint)self + 20)))
        {
            leftData = (char*)(*(int*)self);
        }

        return CharRangeFind(leftData, leftSize, _Off, rightData, rightSize);
    }

    internal static unsafe void NodeHolderKqDestroy(std.kq* self)
    {
        NodeHolderKjDestroy((std.kj*)self);
    }

    internal static unsafe std.kp* KpConstruct(std.kp* self, std.ix* node, std.iy* container)
    {
        *(int*)self = (int)node;
        return self;
    }

    internal static unsafe std.kr* KrConstruct(std.kr* self, std.ix* node, std.iy* container)
    {
        *(int*)self = (int)node;
        return self;
    }

    internal static unsafe void NodeHolderKjDestroy(std.kj* self)
    {
        uint node = (uint)(*(int*)((nint)self + 4));
        if (node != 0u)
        {
            // Frees a 44-byte node only if the holder still owns one, meaning it was not released.
            delete((void*)node, 44u);
        }
    }

    internal static unsafe void NodeHolderKnDestroy(std.kn* self)
    {
        uint node = (uint)(*(int*)((nint)self + 4));
        if (node != 0u)
        {
            delete((void*)node, 12u);
        }
    }

    internal static unsafe void NodeHolderJuAllocate(std.ju* self)
    {
        *(int*)((nint)self + 4) = 0;
        int allocator = *(int*)self;
        *(int*)((nint)self + 4) = (int)AllocateJvNodes((std.ig*)allocator, 1u);
    }

    internal static unsafe std.ju* NodeHolderJuConstruct(std.ju* self, std.ig* _Al_)
    {
        *(int*)self = (int)_Al_;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ik* KsAsIk(std.ks* self)
    {
        return (std.ik*)self;
    }

    internal static unsafe std.jo* AllocateJoNodes(std.ja* self, uint _Count)
    {
        // 134217727 is the largest count whose product with 32 still fits in 32 bits;
        // ThrowBadArrayNewLength reports anything larger before the multiply can overflow.
        if (_Count > 134217727u)
        {
            ThrowBadArrayNewLength();
        }

        uint bytes = _Count * 32u;
        void* memory;
        // Requests of 4096 bytes or more go through AllocateLarge instead of plain new. A count of 0
        // allocates nothing and returns null.
        if (bytes >= 4096u)
        {
            memory = AllocateLarge(bytes);
        }
        else if (bytes != 0u)
        {
            memory = @new(bytes);
        }
        else
        {
            memory = null;
        }

        return (std.jo*)memory;
    }

    internal static unsafe uint HmMaxSize(std.hm* self)
    {
        return 97612893u;
    }

    internal static unsafe float HdLoadFactor(std.hd* self)
    {
        return *(float*)self;
    }

    internal static unsafe uint HzMaxSize(std.hz* self)
    {
        return 357913941u;
    }

    internal static unsafe void ClearGuardDestroy(std.hd._Clear_guard* self)
    {
        uint target = (uint)(*(int*)self);
        if (target != 0u)
        {
            HashClear((std.hd*)target);
        }
    }

    internal static unsafe std.hd._Clear_guard* ClearGuardConstruct(std.hd._Clear_guard* self, std.hd* _Target_)
    {
        *(int*)self = (int)_Target_;
        return self;
    }

    internal static unsafe std.jv* AllocateJvNodes(std.ig* self, uint _Count)
    {
        // 67108863 × 64 is the largest byte size that fits in 32 bits, so this check guards the
        // multiply below.
        if (_Count > 67108863u)
        {
            ThrowBadArrayNewLength();
        }

        uint bytes = _Count * 64u;
        void* memory;
        if (bytes >= 4096u)
        {
            memory = AllocateLarge(bytes);
        }
        else if (bytes != 0u)
        {
            memory = @new(bytes);
        }
        else
        {
            memory = null;
        }

        return (std.jv*)memory;
    }

    internal static unsafe std.ij* HmAsIj(std.hm* self)
    {
        return (std.ij*)self;
    }

    internal static unsafe uint IjMaxSize(std.ij* allocator)
    {
        return 97612893u;
    }

    internal static unsafe uint HyMaxSize(std.hy* self)
    {
        return 1073741823u;
    }

    internal static unsafe float* HdLoadFactorRef(std.hd* self)
    {
        return (float*)self;
    }

    internal static unsafe uint HashMinBuckets(std.hd* self, uint _For_size)
    {
        float maxLoadFactor = *(float*)self;
        // The minimum bucket count is ceil(size / max load factor). Example: 10 elements at factor
        // 0.75 gives ceil(13.33) = 14 buckets.
        return (uint)(float)System.Math.Ceiling((float)((float)_For_size / (double)maxLoadFactor));
    }

    internal static unsafe std.ix* ListSplice(std.ix* _Before, std.ix* _First, std.ix* _Last)
    {
        // Moves the range [_First, _Last) in front of _Before within circular doubly linked lists.
        // Every previous link is read before any is overwritten, so the write order here matters.
        // _Last itself stays where it was and is returned.
        std.ix* firstPrevious = (std.ix*)(*(int*)((nint)_First + 4));
        *(int*)firstPrevious = (int)_Last;
        std.ix* lastPrevious = (std.ix*)(*(int*)((nint)_Last + 4));
        *(int*)lastPrevious = (int)_Before;
        std.ix* beforePrevious = (std.ix*)(*(int*)((nint)_Before + 4));
        *(int*)beforePrevious = (int)_First;
        *(int*)((nint)_Before + 4) = (int)lastPrevious;
        *(int*)((nint)_Last + 4) = (int)firstPrevious;
        *(int*)((nint)_First + 4) = (int)beforePrevious;
        return _Last;
    }

    internal static unsafe std.je* HzAsJe(std.hz* self)
    {
        return (std.je*)self;
    }

    internal static unsafe uint JeMaxSize(std.je* allocator)
    {
        return 357913941u;
    }

    internal static unsafe std.ij* JbAsIj(std.jb* self)
    {
        return (std.ij*)self;
    }

    internal static unsafe std.jd* JcAsJd(std.jc* self)
    {
        return (std.jd*)self;
    }

    internal static unsafe uint JdMaxSize(std.jd* allocator)
    {
        return 1073741823u;
    }

    internal static unsafe std.je* JjAsJe(std.jj* self)
    {
        return (std.je*)self;
    }

    internal static unsafe float* IvLoadFactorRef(std.iv* self)
    {
        return (float*)self;
    }

    internal static unsafe std.it* OptionalBoolConstruct(std.it* self, std.in_place_t tag, bool* value)
    {
        *(byte*)self = *(byte*)value;
        *(sbyte*)((nint)self + 1) = 1;
        return self;
    }

    internal static unsafe std.iq* OptionalUshortConstruct(std.iq* self, std.in_place_t tag, ushort* value)
    {
        *(ushort*)self = *value;
        *(sbyte*)((nint)self + 2) = 1;
        return self;
    }

    internal static unsafe std.io* OptionalFlashingSpeedConstruct(std.io* self, std.in_place_t tag,
        logic.Lighting.FlashingSpeed* value)
    {
        *(byte*)self = *(byte*)value;
        *(sbyte*)((nint)self + 1) = 1;
        return self;
    }

    internal static unsafe std.jd* JdConstruct(std.jd* self, std.iw* other)
    {
        return self;
    }

    internal static unsafe std.gt** ForwardGtPtr(std.gt** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ix** ForwardIxPtr(std.ix** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.he* HeConstruct(std.he* self, std._Exact_args_t tag, byte* _This_arg, byte* value)
    {
        *(byte*)self = *value;
        *(byte*)((nint)self + 1) = *_This_arg;
        return self;
    }

    internal static unsafe byte* ForwardByte(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gx* ForwardGx(std.gx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.wstring* KhAsString(std.kh* _Val)
    {
        return (std.wstring*)_Val;
    }

    internal static unsafe std.jv** ForwardJvPtr(std.jv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.kf* KfConstruct(std.kf* self, std.wstring* _This_arg)
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe std.piecewise_construct_t* ForwardPiecewise(std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.kf* ForwardKf(std.kf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.kg* ForwardKg(std.kg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructJvPtr(std.jv** _Obj, std.jv** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe std.jv** MoveJvPtr(std.jv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jv* ExchangeJvPtr(std.jv** _Val, std.jv** _New_val)
    {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.jv*)old;
    }

    internal static unsafe void ConstructString(std.ja* allocator, std.wstring* _Ptr, std.wstring* value)
    {
        StringCopyConstruct(_Ptr, value);
    }

    internal static unsafe std.jo* ExchangeJoPtr(std.jo** _Val, std.jo** _New_val)
    {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.jo*)old;
    }

    internal static unsafe void ConstructJoPtr(std.jo** _Obj, std.jo** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe uint ExchangeUint(uint* _Val, uint* _New_val)
    {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (uint)old;
    }

    internal static unsafe void AssignJoPtr(std.jo** _Obj, std.jo** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe std.ia* ExchangeIaPtr(std.ia** _Val, std.ia** _New_val)
    {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.ia*)old;
    }

    internal static unsafe void DestroyIaPtr(std.ia** _Obj)
    {
    }

    internal static unsafe std.gk* ForwardGk(std.gk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ia** AddressOfIaPtr(std.ia** _Val)
    {
        return _Val;
    }

    internal static unsafe void* VoidifyIterator(std.ia** _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.ia** ForwardIaPtr(std.ia** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gt* ForwardGt(std.gt* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jo** AddressOfJoPtr(std.jo** _Val)
    {
        return _Val;
    }

    internal static unsafe void* VoidifyIterator(std.jo** _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.jo** ForwardJoPtr(std.jo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint FnvAppendByte(uint _Val, byte* _Keyval)
    {
        // One FNV-1a step: XOR the byte in, then multiply by the 32-bit FNV prime. This order (XOR
        // first) is what makes it FNV-1a rather than FNV-1.
        return (*_Keyval ^ _Val) * 16777619u;
    }

    internal static unsafe std.gk* AddressOfGk(std.gk* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ia* ExchangeIaPtrFromVoid(std.ia** _Val, void** _New_val)
    {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.ia*)old;
    }

    internal static unsafe std.jo* ExchangeJoPtrFromVoid(std.jo** _Val, void** _New_val)
    {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.jo*)old;
    }

    internal static unsafe std.ix* ExchangeIxPtrFromVoid(std.ix** _Val, void** _New_val)
    {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.ix*)old;
    }

    internal static unsafe std.ie* AddressOfIe(std.ie* _Val)
    {
        return _Val;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringLessThan(std.wstring* _Left, std.wstring* _Right)
    {
        return StringCompare(_Left, _Right) < 0;
    }

    internal static unsafe void ConstructIxPtr(std.ix** _Obj, std.ix** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe std.iy* AddressOfIy(std.iy* _Val)
    {
        return _Val;
    }

    internal static uint ByteSizeFor32(uint _Count)
    {
        if (_Count > 134217727u)
        {
            ThrowBadArrayNewLength();
        }

        return _Count * 32u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ByteNotEqual(std.iv* self, byte* _Keyval1, byte* _Keyval2)
    {
        return !(*_Keyval1 == *_Keyval2);
    }

    internal static uint ByteSizeFor64(uint _Count)
    {
        if (_Count > 67108863u)
        {
            ThrowBadArrayNewLength();
        }

        return _Count * 64u;
    }

    internal static unsafe void NodeHolderKnAllocate(std.kn* self)
    {
        *(int*)((nint)self + 4) = 0;
        int allocator = *(int*)self;
        *(int*)((nint)self + 4) = (int)AllocateIxNodes((std.je*)allocator, 1u);
    }

    internal static unsafe std.kn* NodeHolderKnConstruct(std.kn* self, std.je* _Al_)
    {
        *(int*)self = (int)_Al_;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ik* HmAsIk(std.hm* self)
    {
        return (std.ik*)self;
    }

    internal static unsafe std.kx* KdAsKx(std.kd* self)
    {
        return (std.kx*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ByteEqual(std.kx* self, byte* _Left, byte* _Right)
    {
        return *_Left == *_Right;
    }

    /// <summary>
    /// Returns a negative, zero or positive value from CharRangeCompare using each string's own
    /// length. Both the inline and the heap form are resolved the same way as in StringFind.
    /// </summary>
    internal static unsafe int StringCompare(std.wstring* self, std.wstring* _Right)
    {
        uint rightSize = (uint)(*(int*)((nint)_Right + 16));
        char* rightData = (char*)_Right;
        if (8u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            rightData = (char*)(*(int*)_Right);
        }

        uint leftSize = (uint)(*(int*)((nint)self + 16));
        char* leftData = (char*)self;
        if (8u <= (uint)(*(int*)((nint)self + 20)))
        {
            leftData = (char*)(*(int*)self);
        }

        return CharRangeCompare(leftData, leftSize, rightData, rightSize);
    }

    internal static unsafe void NodeHolderKjAllocate(std.kj* self)
    {
        *(int*)((nint)self + 4) = 0;
        int allocator = *(int*)self;
        *(int*)((nint)self + 4) = (int)AllocateIaNodes((std.ij*)allocator, 1u);
    }

    internal static unsafe std.kj* NodeHolderKjConstruct(std.kj* self, std.ij* _Al_)
    {
        *(int*)self = (int)_Al_;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ik* JpAsIk(std.jp* self)
    {
        return (std.ik*)self;
    }

    internal static unsafe std.ky* KyConstruct(std.ky* self, std._Exact_args_t tag, byte* _This_arg)
    {
        *(byte*)self = *_This_arg;
        return self;
    }

    internal static unsafe std.kz* KzConstruct(std.kz* self, byte* _Arg)
    {
        *(byte*)self = *_Arg;
        return self;
    }

    internal static unsafe std.kp* ForwardKp(std.kp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.kf* KfConstructExact(std.kf* self, std._Exact_args_t tag, std.wstring* _This_arg)
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe void* VoidifyIterator(std.kh* _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.jv** AddressOfJvPtr(std.jv** _Val)
    {
        return _Val;
    }

    internal static unsafe void* VoidifyIterator(std.jv** _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.jv** ForwardJvPtrRef(std.jv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* VoidifyIterator(std.wstring* _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.wstring* ForwardString(std.wstring* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jo** MoveJoPtr(std.jo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jo** ForwardJoPtrRef(std.jo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.wstring* GkAsString(std.gk* _Val)
    {
        return (std.wstring*)_Val;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool KeyNotBeforeBound(std.hm* self, std.ia* _Bound, std.wstring* _Keyval)
    {
        // True only when the bound node's byte at offset 13 is 0 and _Keyval is not less than the
        // key at offset 16.
        return 0 == *(sbyte*)((nint)_Bound + 13) &&
               StringCompare(_Keyval, (std.wstring*)((nint)_Bound + 16)) >= 0;
    }

    internal static unsafe void ConstructIaPtr(std.ia** _Obj, std.ia** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe std.gt* AddressOfGt(std.gt* _Val)
    {
        return _Val;
    }

    internal static unsafe void* VoidifyIterator(std.gt* _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.ix** MoveIxPtr(std.ix** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.kg* KgConstruct(std.kg* self, std._Exact_args_t tag)
    {
        return self;
    }

    internal static unsafe void* VoidifyIterator(std.hh* _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.lc* LcConstruct(std.lc* self, std.wstring* _Arg)
    {
        *(int*)self = (int)_Arg;
        return self;
    }

    internal static unsafe std.wstring* TupleGetString(std.kf* _Tuple)
    {
        return (std.wstring*)(*(int*)_Tuple);
    }

    internal static unsafe void* VoidifyIterator(std.gk* _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.ia** MoveIaPtr(std.ia** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.kf* MoveKf(std.kf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* @new(uint size, void* _Where, n.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Hashes _Count bytes in order, starting from _Val, so hashes can be chained across buffers. A
    /// count of 0 returns _Val unchanged.
    /// </summary>
    internal static unsafe uint FnvAppendBytes(uint _Val, byte* _First, uint _Count)
    {
        uint index = 0u;
        if (0u < _Count)
        {
            do
            {
                _Val = (*(_First + index) ^ _Val) * 16777619u;
                ++index;
            } while (index < _Count);
        }

        return _Val;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.kg* KgAssign(std.kg* self, std.kg* other)
    {
        return self;
    }

    internal static float ceilf(float _X)
    {
        return (float)System.Math.Ceiling((double)_X);
    }

    internal static uint CeilingOfLog2(uint _Value)
    {
        // FloorOfLog2 is applied to value - 1, so exact powers of two are not rounded up; for
        // example, 8 gives FloorOfLog2(7) + 1. A value of 0 wraps to 0xFFFFFFFF.
        return FloorOfLog2(_Value - 1u) + 1u;
    }

    internal static unsafe std.wstring* AddressOfString(std.wstring* _Val)
    {
        return _Val;
    }

    internal static unsafe bool* ForwardBool(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Container_base0* IteratorGetContainer(std._Iterator_base0* self)
    {
        return null;
    }

    internal static unsafe int CharCompare(char* _First1, char* _First2, uint _Count)
    {
        char* current = _First2;
        // Walks both buffers through one pointer plus a fixed byte offset. Characters are compared
        // as unsigned 16-bit values, so the result is code-unit order rather than culture-aware
        // order.
        int offset = (int)((nint)_First1 - (nint)_First2);
        for (uint remaining = _Count; 0u < remaining; remaining--)
        {
            ushort left = *(ushort*)(offset + (nint)current);
            ushort right = *(ushort*)current;
            if (left != right)
            {
                return left >= right ? 1 : -1;
            }

            current = (char*)((nint)current + 2);
        }

        return 0;
    }

    internal static uint ByteSizeFor4(uint _Count)
    {
        // 1073741823 × 4 is the largest value that fits in 32 bits before the shift.
        if (_Count > 1073741823u)
        {
            ThrowBadArrayNewLength();
        }

        return _Count << 2;
    }

    internal static unsafe uint* ForwardUint(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void SwapUint(uint* _Left, uint* _Right)
    {
        uint temp = (uint)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)temp;
    }

    internal static unsafe std._Nontrivial_dummy_type* DummyConstruct(std._Nontrivial_dummy_type* self)
    {
        return self;
    }

    internal static unsafe void IteratorAdopt(std._Iterator_base0* self, void* container)
    {
    }

    internal static unsafe void* @new(uint size, void* _Where, c.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void ExceptionPtrDestroy(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy((void*)self);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.exception_ptr* ExceptionPtrCopy(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)self, (void*)_Rhs);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Iterator_base12* IteratorBaseCopyConstruct(std._Iterator_base12* self,
        std._Iterator_base12* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        return self;
    }

    internal static unsafe std._Iterator_base12* IteratorBaseAssign(std._Iterator_base12* self,
        std._Iterator_base12* _Right)
    {
        *(int*)self = *(int*)_Right;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.at* AtCopy(std.at* self, std.at* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.filesystem.path* PathCopy(std.filesystem.path* self, std.filesystem.path* other)
    {
        StringCopyConstruct((std.wstring*)self, (std.wstring*)other);
        return self;
    }

    internal static unsafe sbyte* FilesystemErrorWhat(std.filesystem.filesystem_error* self)
    {
        // The message string sits at offset 68 inside the error object. Narrow strings switch to
        // heap storage at capacity 16, because the inline buffer holds 16 bytes.
        std.ck* message = (std.ck*)((nint)self + 68);
        sbyte* data = (sbyte*)message;
        if (16u <= (uint)(*(int*)((nint)message + 20)))
        {
            data = (sbyte*)(*(int*)message);
        }

        return data;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.filesystem.file_status* FileStatusCopy(std.filesystem.file_status* self,
        std.filesystem.file_status* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    internal static void CheckHresult(int hr)
    {
        // Only negative HRESULTs count as failures; positive success codes such as S_FALSE pass
        // through.
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* VariantCopyConstruct(_variant_t* self, _variant_t* varSrc)
    {
        // The destination must be initialized before VariantCopy, which clears it first. A failed
        // HRESULT is raised through _com_issue_error.
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }

        return self;
    }

    internal static unsafe sbyte* NarrowStringCStr(std.ck* self)
    {
        sbyte* data = (sbyte*)self;
        // A capacity of 16 or more means the data is on the heap; below that the inline buffer at
        // offset 0 is the data.
        if (16u <= (uint)(*(int*)((nint)self + 20)))
        {
            data = (sbyte*)(*(int*)self);
        }

        return data;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.es* EsCopy(std.es* self, std.es* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.fi* FiCopy(std.fi* self, std.fi* other)
    {
        return self;
    }

    internal static unsafe void NarrowStringTake(std.ck* self, std.ck* _Right)
    {
    }

    internal static unsafe std.cm* AddressOfCm(std.cm* _Val)
    {
        return _Val;
    }

    internal static unsafe std.fi* ForwardFi(std.fi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructSbytePtr(sbyte** _Obj, sbyte** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe std.cm* ForwardCm(std.cm* _Val)
    {
        return _Val;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ok* OkCopy(std.ok* self, std.ok* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ol* OlCopy(std.ol* self, std.ol* other)
    {
        return self;
    }

    internal static unsafe sbyte** ForwardSbytePtr(sbyte** _Arg)
    {
        return _Arg;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.bc* BcCopy(std.bc* self, std.bc* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    internal static unsafe void StringStreamDestroySx(std.sx* self)
    {
        std.sx* buffer = (std.sx*)((nint)self + 80);
        StringBufDestroySx(buffer);
        StreamBufDestroy((std.cj*)buffer);
    }

    internal static unsafe void StringStreamDestroySy(std.sy* self)
    {
        std.sy* buffer = (std.sy*)((nint)self + 120);
        StringBufDestroySy(buffer);
        StreamBufDestroy((std.cj*)buffer);
    }

    internal static unsafe int StringBufPutBack(std.ta* self, int _Meta)
    {
        sbyte* next = StreamBufNext((std.ce*)self);
        if (next != null && next > StreamBufBegin((std.ce*)self))
        {
            // A character can be put back if it is EOF, matches the previous character, or the
            // mode bit 2 at offset 60 is clear; in the last case the buffer is overwritten.
            // Returning 0 for EOF keeps a successful put-back distinct from the failure result of
            // -1.
            if (-1 == _Meta || (sbyte)_Meta == *(sbyte*)((nint)next - 1) ||
                (*(int*)((nint)self + 60) & 2) == 0)
            {
                StreamBufBump((std.ce*)self, -1);
                if (-1 != _Meta)
                {
                    *StreamBufNext((std.ce*)self) = (sbyte)_Meta;
                }

                return _Meta == -1 ? 0 : _Meta;
            }
        }

        return -1;
    }

    internal static unsafe logic.IsaDrv* UniquePtrGetIsaDrv(std.jg* self)
    {
        return (logic.IsaDrv*)(*(int*)self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SentryIsOk(std.ch.sentry* self)
    {
        return *(byte*)((nint)self + 4) != 0;
    }

    internal static unsafe sbyte* AddressOfSbyte(sbyte* _Val)
    {
        return _Val;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SbyteEqual(sbyte* _Left, sbyte* _Right)
    {
        return *_Left == *_Right;
    }

    internal static int TranslateOpenMode(int _Mode)
    {
        // Bit 1 of the mode clears flag 4, bit 2 turns on flag 2 only when it is absent, bit 8
        // passes through as 8, and bit 4 maps to 16. Example: mode 1 gives flags 2.
        int flags = (_Mode & 1) != 0 ? 0 : 4;
        if ((_Mode & 2) == 0)
        {
            flags = flags | 2;
        }

        if ((_Mode & 8) != 0)
        {
            flags = flags | 8;
        }

        if ((_Mode & 4) != 0)
        {
            flags = flags | 16;
        }

        return flags;
    }

    internal static unsafe std.jg* UniquePtrIsaDrvConstruct(std.jg* self, logic.IsaDrv* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        return self;
    }
}
