using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads the node pointer held in the iterator's first word and returns the address 16 bytes
	/// into that node, where the element value begins; bab does the same for gx.
	/// </summary>
	internal static unsafe std.gk* auy(std.gs* s)
	{
		return (std.gk*)(*(int*)s + 16);
	}

	/// <summary>
	/// Only the node pointer is stored; _Plist is not read.
	/// </summary>
	internal static unsafe std.gx* auz(std.gx* s, std.ia* _Pnode, std.ib* _Plist)
	{
		*(int*)s = (int)_Pnode;
		return s;
	}

	internal static unsafe std.ie* ava(std.hi* s)
	{
		return (std.ie*)s;
	}

	internal static unsafe std.ig* avb(std.hi* s)
	{
		return (std.ig*)s;
	}

	/// <summary>
	/// gm holds two wstring pointers, at offsets 0 and 4; this returns the second and avd returns
	/// the first.
	/// </summary>
	internal static unsafe std.wstring* avc(std.gm* s)
	{
		return (std.wstring*)(*(int*)((byte*)s + 4));
	}

	internal static unsafe std.wstring* avd(std.gm* s)
	{
		return (std.wstring*)(*(int*)s);
	}

	/// <summary>
	/// Clears only the byte at offset 3 and leaves the rest of the record untouched.
	/// </summary>
	internal static unsafe std.ih* avf(std.ih* s)
	{
		*(sbyte*)((byte*)s + 3) = 0;
		return s;
	}

	/// <summary>
	/// Compares only the node pointers, so two iterators are equal exactly when they address the
	/// same node.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool avg(std.hl* s, std.hl* _Right)
	{
		return *(int*)s == *(int*)_Right;
	}

	/// <summary>
	/// Returns the element stored 8 bytes into the list node, a one-byte key followed by a Colour
	/// (see aye and ayf).
	/// </summary>
	internal static unsafe std.hh* avi(std.hl* s)
	{
		return (std.hh*)(*(int*)s + 8);
	}

	internal static unsafe std.ib* avj(std.hm* s)
	{
		return (std.ib*)s;
	}

	internal static unsafe std.ib* cep(std.hm* s)
	{
		return (std.ib*)s;
	}

	internal static unsafe std.ij* avk(std.hm* s)
	{
		return (std.ij*)s;
	}

	/// <summary>
	/// Both words are zeroed, then offset 0 receives a fresh sentinel from TreeAllocateHead while
	/// offset 4 stays zero, which gives an empty tree; _Parg is never read.
	/// </summary>
	internal static unsafe std.hm* MapConstruct(std.hm* s, std.ik* _Parg)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		*(int*)s = (int)TreeAllocateHead((std.ij*)s);
		return s;
	}

	internal static unsafe std.im* avn(std.il* s)
	{
		return (std.im*)s;
	}

	/// <summary>
	/// A null pointer is skipped; otherwise the IsaDrv owned at the Sio's first word is destroyed
	/// and the 4-byte Sio itself freed.
	/// </summary>
	internal static unsafe void avo(std.im* s, logic.Sio* _Ptr)
	{
		if (_Ptr != null)
		{
			UniquePtrIsaDrvDestroy((std.jg*)_Ptr);
			delete(_Ptr, 4u);
		}
	}

	/// <summary>
	/// Clears the flag byte at offset 1; avq and avr do the same at offsets 2 and 1 of their
	/// records.
	/// </summary>
	internal static unsafe std.io* avp(std.io* s)
	{
		*(sbyte*)((byte*)s + 1) = 0;
		return s;
	}

	internal static unsafe std.iq* avq(std.iq* s)
	{
		*(sbyte*)((byte*)s + 2) = 0;
		return s;
	}

	internal static unsafe std.it* avr(std.it* s)
	{
		*(sbyte*)((byte*)s + 1) = 0;
		return s;
	}

	/// <summary>
	/// Frees every node and then the 12-byte sentinel last, because ListFreeNodes needs the head
	/// while walking.
	/// </summary>
	internal static unsafe void avv(std.hz* s)
	{
		ListFreeNodes((std.je*)s, (std.ix*)(*(int*)s));
		delete((void*)(*(int*)s), 12u);
	}

	/// <summary>
	/// Copies the list's head pointer into t, giving an iterator positioned on the sentinel.
	/// </summary>
	internal static unsafe std.gt* avw(std.hz* s, std.gt* t)
	{
		*(int*)t = *(int*)s;
		return t;
	}

	internal static unsafe std.iw* avy(std.iw* s)
	{
		return s;
	}

	internal static unsafe std.iv* avz(std.iv* s)
	{
		*(float*)s = 0f;
		return s;
	}

	/// <summary>
	/// The owned IsaDrv is always destroyed, but the 4-byte Sio block is freed only when bit 0 of
	/// A_0 is set, so a caller destroying in place passes an even flag.
	/// </summary>
	internal static unsafe void* SioDeletingDestroy(logic.Sio* s, uint A_0)
	{
		UniquePtrIsaDrvDestroy((std.jg*)s);
		if ((A_0 & 1u) != 0u)
		{
			delete(s, 4u);
		}
		return s;
	}

	/// <summary>
	/// Stores only the node pointer; A_1 is ignored.
	/// </summary>
	internal static unsafe std.gt* awb(std.gt* s, std.ix* A_0, std.iy* A_1)
	{
		*(int*)s = (int)A_0;
		return s;
	}

	internal static unsafe void awc(logic.Sio* s)
	{
		UniquePtrIsaDrvDestroy((std.jg*)s);
	}

	internal static unsafe std.ig* awd(std.iz* s)
	{
		return (std.ig*)s;
	}

	internal static unsafe std.ja* awe(std.hj* s)
	{
		return (std.ja*)s;
	}

	internal static unsafe std.hl* awf(std.hl* s, std.ix* _Pnode, std.iy* _Plist)
	{
		*(int*)s = (int)_Pnode;
		return s;
	}

	/// <summary>
	/// gj holds two gk pointers: awg returns the one at offset 4, awh the one at offset 0.
	/// </summary>
	internal static unsafe std.gk* awg(std.gj* s)
	{
		return (std.gk*)(*(int*)((byte*)s + 4));
	}

	internal static unsafe std.gk* awh(std.gj* s)
	{
		return (std.gk*)(*(int*)s);
	}

	internal static unsafe std.ij* awi(std.jb* s)
	{
		return (std.ij*)s;
	}

	/// <summary>
	/// Writes a freshly allocated sentinel to offset 0 and leaves the word at offset 4 unchanged.
	/// </summary>
	internal static unsafe void awj(std.hm* s)
	{
		*(int*)s = (int)TreeAllocateHead((std.ij*)s);
	}

	internal static unsafe std.jd* awk(std.jc* s)
	{
		return (std.jd*)s;
	}

	/// <summary>
	/// Subtracts the begin pointer from the end pointer and shifts by 2, counting 4-byte elements;
	/// begin 0x1000 and end 0x1010 give 16 &gt;&gt; 2 = 4.
	/// </summary>
	internal static unsafe uint awm(std.hy* s)
	{
		return (uint)((*(int*)((byte*)s + 4) - *(int*)s) >> 2);
	}

	/// <summary>
	/// The hash table keeps a float at offset 0 and its list at offset 4; awp returns the former.
	/// </summary>
	internal static unsafe std.je* awo(std.hd* s)
	{
		return (std.je*)((byte*)s + 4);
	}

	internal static unsafe float* awp(std.hd* s)
	{
		return (float*)s;
	}

	internal static unsafe void awr(std.hd* s, std.hd* _Right)
	{
	}

	/// <summary>
	/// Swaps member by member: the list at offset 4, the vector at offset 12, then the words at 24
	/// (the mask axn applies) and 28 (read by HashBucketCount). The float at offset 0 is not
	/// exchanged.
	/// </summary>
	internal static unsafe void aws(std.hd* s, std.hd* _Right)
	{
		ListSwap((std.hz*)((byte*)s + 4), (std.hz*)((byte*)_Right + 4));
		VectorSwap((std.ji*)((byte*)s + 12), (std.ji*)((byte*)_Right + 12));
		uint num= (uint)(*(int*)((byte*)s + 24));
		*(int*)((byte*)s + 24) = *(int*)((byte*)_Right + 24);
		*(int*)((byte*)_Right + 24) = (int)num;
		num = (uint)(*(int*)((byte*)s + 28));
		*(int*)((byte*)s + 28) = *(int*)((byte*)_Right + 28);
		*(int*)((byte*)_Right + 28) = (int)num;
	}

	internal static unsafe std.je* awt(std.hz* s)
	{
		return (std.je*)s;
	}

	/// <summary>
	/// Clears head and size, then lets ListAllocateHead install a self-linked sentinel; _Al is not
	/// read.
	/// </summary>
	internal static unsafe std.hz* awu(std.hz* s, std.iw* _Al)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		ListAllocateHead(s);
		return s;
	}

	/// <summary>
	/// Destroys the owned IsaDrv through IsaDrvClose and then frees its 8 bytes. A null pointer is
	/// skipped, so a second release only works if the owner was reset to null in between.
	/// </summary>
	internal static unsafe void UniquePtrIsaDrvDestroy(std.jg* s)
	{
		logic.IsaDrv* num= (logic.IsaDrv*)(*(int*)s);
		if (num != null)
		{
			IsaDrvClose(num);
			delete(num, 8u);
		}
	}

	internal static unsafe std.ja* awx(std.jh* s)
	{
		return (std.ja*)s;
	}

	/// <summary>
	/// Exchanges the three vector words (begin, end, capacity end) without allocating, so it cannot
	/// fail.
	/// </summary>
	internal static unsafe void VectorSwap(std.ji* s, std.ji* _Right)
	{
		uint num= (uint)(*(int*)((byte*)s + 8));
		*(int*)((byte*)s + 8) = *(int*)((byte*)_Right + 8);
		*(int*)((byte*)_Right + 8) = (int)num;
		num = (uint)(*(int*)((byte*)s + 4));
		*(int*)((byte*)s + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = (int)num;
		num = (uint)(*(int*)s);
		*(int*)s = *(int*)_Right;
		*(int*)_Right = (int)num;
	}

	internal static unsafe std.gt* AllocateListIterators(std.jd* s, uint _Count)
	{
		// 1073741823 * 4 = 4294967292 is the largest product that still fits in a uint, so any
		// larger count would wrap the byte size.
		if (_Count > 1073741823u)
		{
			ThrowBadArrayNewLength();
		}
		uint num= _Count * 4u;
		void* ptr;
		// Blocks of 4096 bytes or more go through AllocateLarge, smaller ones through plain new.
		// Zero bytes yields null with no allocation. The release side has to match this split.
		if (num >= 4096u)
		{
			ptr = AllocateLarge(num);
		}
		else if (num != 0u)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (std.gt*)ptr;
	}

	/// <summary>
	/// Returns the word at offset 28 unchanged.
	/// </summary>
	internal static unsafe uint HashBucketCount(std.hd* s)
	{
		return (uint)(*(int*)((byte*)s + 28));
	}

	internal static unsafe std.je* axc(std.jj* s)
	{
		return (std.je*)s;
	}

	internal static unsafe void ListAllocateHead(std.hz* s)
	{
		// An empty list is the sentinel linked to itself in both directions; the size word at
		// offset 4 is left for the caller.
		std.ix* ix2= AllocateIxNodes((std.je*)s, 1u);
		*(int*)ix2 = (int)ix2;
		*(int*)((byte*)ix2 + 4) = (int)ix2;
		*(int*)s = (int)ix2;
	}

	/// <summary>
	/// Swaps only the head pointer and the size, so the nodes stay where they are and simply change
	/// owner.
	/// </summary>
	internal static unsafe void ListSwap(std.hz* s, std.hz* _Right)
	{
		std.ix* ix= (std.ix*)(*(int*)s);
		*(int*)s = *(int*)_Right;
		*(int*)_Right = (int)ix;
		uint num2= (uint)(*(int*)((byte*)s + 4));
		*(int*)((byte*)s + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = (int)num2;
	}

	internal static unsafe float* axg(std.iv* s)
	{
		return (float*)s;
	}

	internal static unsafe std.jl* axh(std.jk* s)
	{
		return (std.jl*)s;
	}

	/// <summary>
	/// Null is skipped, matching the check in UniquePtrIsaDrvDestroy; otherwise the driver is
	/// closed and its 8 bytes freed.
	/// </summary>
	internal static unsafe void axi(std.jl* s, logic.IsaDrv* _Ptr)
	{
		if (_Ptr != null)
		{
			IsaDrvClose(_Ptr);
			delete(_Ptr, 8u);
		}
	}

	/// <summary>
	/// IsaDrvClose always runs, and the 8-byte block is freed only when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* axj(logic.IsaDrv* s, uint A_0)
	{
		IsaDrvClose(s);
		if ((A_0 & 1u) != 0u)
		{
			delete(s, 8u);
		}
		return s;
	}

	/// <summary>
	/// Records the list, the pointer held at offset 4 of _First_, and _First_ itself, in that
	/// order.
	/// </summary>
	internal static unsafe std.hd._Range_eraser* axm(std.hd._Range_eraser* s, std.hz* _List_, std.ix* _First_)
	{
		*(int*)s = (int)_List_;
		*(int*)((byte*)s + 4) = *(int*)((byte*)_First_ + 4);
		*(int*)((byte*)s + 8) = (int)_First_;
		return s;
	}

	internal static unsafe uint axn(std.hd* s, byte* _Keyval)
	{
		// Hashes the single key byte with FNV-1a and keeps only the bits in the mask at offset 24;
		// with a mask of 7 the bucket index falls in 0..7.
		uint _Val= ((uint)(*_Keyval) ^ 2166136261u) * 16777619u;
		return (uint)(*(int*)((byte*)s + 24)) & _Val;
	}

	internal static unsafe void axo(std.iy* s)
	{
	}

	internal static unsafe std.ix* AllocateIxNodes(std.je* s, uint _Count)
	{
		// 357913941 * 12 = 4294967292, the largest 12-byte multiple that fits in a uint.
		if (_Count > 357913941u)
		{
			ThrowBadArrayNewLength();
		}
		uint num= _Count * 12u;
		void* ptr;
		if (num < 4096u)
		{
			if (num != 0u)
			{
				ptr = @new(num);
			}
			else
			{
				ptr = null;
			}
		}
		else
		{
			ptr = AllocateLarge(num);
		}
		return (std.ix*)ptr;
	}

	internal static unsafe std.hn* axr(std.hn* s)
	{
		*(int*)s = 0;
		return s;
	}

	/// <summary>
	/// Copies the value and then sets the flag byte after it to 1; axz, aya, bbh, bbp and bbr
	/// follow the same pattern.
	/// </summary>
	internal static unsafe std.hv* axs(std.hv* s, bool* _Right)
	{
		*(byte*)s = *(byte*)_Right;
		*(sbyte*)((byte*)s + 1) = 1;
		return s;
	}

	/// <summary>
	/// Places _This_arg at offset 0 and t at offset 1; bbj takes the same two arguments in the
	/// opposite order of placement.
	/// </summary>
	internal static unsafe std.he* axt(std.he* s, byte* t, byte* _This_arg)
	{
		*(byte*)s = *_This_arg;
		*((byte*)s + 1) = *t;
		return s;
	}

	/// <summary>
	/// Forwards to HashInsertOrAssign, which fills t, and returns t so that calls can be chained.
	/// </summary>
	internal static unsafe std.jm* axu(std.hc* s, std.jm* t, byte* _Keyval, logic.Lighting.Colour* _Mapval)
	{
		HashInsertOrAssign(s, t, _Keyval, _Mapval);
		return t;
	}

	internal static unsafe byte* axv(std.he* _Tuple)
	{
		return (byte*)_Tuple + 1;
	}

	internal static unsafe byte* axw(std.he* _Tuple)
	{
		return (byte*)_Tuple;
	}

	/// <summary>
	/// The byte at offset 1 is the engaged flag: an empty record differs from every value, while an
	/// engaged one differs only when the stored byte is not equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool axy(std.ho* _Left, logic.Lighting.FlashingSpeed* _Right)
	{
		bool result;
		if (*((byte*)_Left + 1) == 0)
		{
			result = true;
		}
		else
		{
			result = *(byte*)_Left != *(byte*)_Right;
		}
		return result;
	}

	internal static unsafe std.hs* axz(std.hs* s, ushort* _Right)
	{
		*(ushort*)s = *_Right;
		*(sbyte*)((byte*)s + 2) = 1;
		return s;
	}

	internal static unsafe std.ho* aya(std.ho* s, logic.Lighting.FlashingSpeed* _Right)
	{
		*(byte*)s = *(byte*)_Right;
		*(sbyte*)((byte*)s + 1) = 1;
		return s;
	}

	internal static unsafe std.gx* ayc(std.gx* s, std.gs* _It)
	{
		*(int*)s = *(int*)_It;
		return s;
	}

	internal static unsafe std.gx* ayd(std.gx* s, std.gs* _It)
	{
		*(int*)s = *(int*)_It;
		return s;
	}

	internal static unsafe byte* aye(std.hh* _Pr)
	{
		return (byte*)_Pr;
	}

	internal static unsafe logic.Lighting.Colour* ayf(std.hh* _Pr)
	{
		return (logic.Lighting.Colour*)((byte*)_Pr + 1);
	}

	internal static unsafe std.jh* ayi(std.jh* s, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		return s;
	}

	/// <summary>
	/// Installs the new pointer and hands back the old one without destroying it; the caller now
	/// owns the returned Sio.
	/// </summary>
	internal static unsafe logic.Sio* ayl(logic.Sio** _Val, logic.Sio** _New_val)
	{
		int num= *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (logic.Sio*)num;
	}

	internal static unsafe std.hc* aym(std.hc* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the index of the first occurrence of _Needle at or after _Start_at, or
	/// uint.MaxValue. An empty needle returns _Start_at as long as it is in range.
	/// </summary>
	internal static unsafe uint CharRangeFind(char* _Haystack, uint _Hay_size, uint _Start_at, char* _Needle, uint _Needle_size)
	{
		if (_Needle_size <= _Hay_size)
		{
			uint num= _Hay_size - _Needle_size;
			if (_Start_at <= num)
			{
				if (_Needle_size == 0u)
				{
					return _Start_at;
				}
				// ptr marks one past the last position where a match could still start, so the
				// first-character scan never runs past the haystack.
				char* ptr= _Haystack + num + 1;
				char* ptr2= _Haystack + _Start_at;
				short num2= (short)(*(ushort*)_Needle);
				while (true)
				{
					uint num3= (uint)(ptr - ptr2);
					char* ptr4= ptr2;
					char* ptr5= null;
					if (num3 != 0u)
					{
						bool found= true;
						// Looks for the needle's first character within the remaining candidate
						// positions; when it is not found, the search ends.
						while (*(short*)ptr4 != num2)
						{
							if (num3 == 1u)
							{
								found = false;
								break;
							}
							num3 -= 1u;
							ptr4++;
						}
						if (found)
						{
							ptr5 = ptr4;
						}
					}
					ptr2 = ptr5;
					if (ptr2 == null)
					{
						return uint.MaxValue;
					}
					uint num4= 0u;
					// For haystack "abcabd", needle "abd" and start 0, the candidate at 0 fails at
					// index 2, the scan resumes at 1, finds 'a' at 3, matches fully, and returns
					// 3.
					while (num4 < _Needle_size && ptr2[num4] == _Needle[num4])
					{
						num4 += 1u;
					}
					if (num4 == _Needle_size)
					{
						return (uint)(ptr2 - _Haystack);
					}
					ptr2++;
				}
			}
		}
		return uint.MaxValue;
	}

	internal static unsafe std.gk* ayo(std.gk* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ie* ayp(std.ie* _Val)
	{
		return _Val;
	}

	internal static unsafe void ayr(std.ja* _Al, std.jo* _Ptr)
	{
		delete(_Ptr, 32u);
	}

	internal static unsafe std.ib* ays(std.ib* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ib* ayt(std.ib* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Elements sit 28 bytes apart, and each one is inserted with the head sentinel as hint, so the
	/// hint does not follow the previous insertion.
	/// </summary>
	internal static unsafe void MapInsertRange(std.hm* s, std.gk* _First, std.gk* _Last)
	{
		std.gk* ptr= _First;
		std.ia* ia= (std.ia*)(*(int*)s);
		if (_First != _Last)
		{
			do
			{
				MapInsertHint(s, ia, ptr);
				ptr = (std.gk*)((byte*)ptr + 28);
			}
			while (ptr != _Last);
		}
	}

	internal static unsafe std.gk* ayv(std.gk** _It)
	{
		return (std.gk*)(*(int*)_It);
	}

	internal static unsafe std.jp* ayw(std.jp* s, std._One_then_variadic_args_t __unnamed000, std.ik* _Val1, std._Zero_then_variadic_args_t* t)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		return s;
	}

	internal static unsafe void ayx(std.gt* _First, std.gt* _Last)
	{
	}

	internal static unsafe std.hd* ayy(std.hd* _Val)
	{
		return _Val;
	}

	internal static unsafe std.hy* ayz(std.hy* s, std.iw* _Al)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		*(int*)((byte*)s + 8) = 0;
		return s;
	}

	internal static unsafe void FreeIxNode(std.je* _Al, std.ix* _Ptr)
	{
		delete(_Ptr, 12u);
	}

	internal static unsafe std.jq* azc(std.jq* s, std._Zero_then_variadic_args_t __unnamed000, std._Zero_then_variadic_args_t* t, float* _Args)
	{
		*(float*)s = *_Args;
		return s;
	}

	/// <summary>
	/// The new node's three link words all point to itself, and both bytes at 12 and 13 are set to
	/// 1; the byte at 13 is what TreeEraseIa and bby test to recognise the sentinel.
	/// </summary>
	internal static unsafe std.ia* TreeAllocateHead(std.ij* _Al)
	{
		std.ia* ia= AllocateIaNodes(_Al, 1u);
		*(int*)ia = (int)ia;
		*(int*)((byte*)ia + 4) = (int)ia;
		*(int*)((byte*)ia + 8) = (int)ia;
		*(sbyte*)((byte*)ia + 12) = 1;
		*(sbyte*)((byte*)ia + 13) = 1;
		return ia;
	}

	internal static unsafe std.gt* azf(std.gt** _It)
	{
		return (std.gt*)(*(int*)_It);
	}

	/// <summary>
	/// Same FNV-1a byte hash as FnvHashByte, without a mask; bam and bdm compute it too.
	/// </summary>
	internal static unsafe uint azh(std.iv* s, byte* _Keyval)
	{
		return ((uint)(*_Keyval) ^ 2166136261u) * 16777619u;
	}

	internal static unsafe void azi(std.je* _Left, std.je* _Right)
	{
	}

	internal static unsafe void azj(std.jd* _Left, std.jd* _Right)
	{
	}

	internal static unsafe std.jj* azk(std.jj* s, std._One_then_variadic_args_t __unnamed000, std.iw* _Val1)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		return s;
	}

	/// <summary>
	/// Swaps two pointer slots through a temporary; azo, bbb and bbc do the same for their types.
	/// </summary>
	internal static unsafe void azl(std.gt** _Left, std.gt** _Right)
	{
		std.gt* num= (std.gt*)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)num;
	}

	internal static unsafe byte* azm(std.hh* _Val)
	{
		return (byte*)_Val;
	}

	internal static unsafe void azn(std.ix** _Obj, std.ix** _Val)
	{
		*(int*)_Obj = *(int*)_Val;
	}

	internal static unsafe void azo(std.ix** _Left, std.ix** _Right)
	{
		std.ix* num= (std.ix*)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)num;
	}

	internal static unsafe void azp(std.je* _Al, std.ix* _Ptr)
	{
		delete(_Ptr, 12u);
	}

	/// <summary>
	/// Byte size for _Count 12-byte nodes, using the same overflow guard as AllocateIxNodes.
	/// </summary>
	internal static uint azq(uint _Count)
	{
		if (_Count > 357913941u)
		{
			ThrowBadArrayNewLength();
		}
		return _Count * 12u;
	}

	/// <summary>
	/// Resets the first word back to the destination saved at offset 4 and returns it.
	/// </summary>
	internal static unsafe std.gt* azr(std.jr* s)
	{
		int num= *(int*)((byte*)s + 4);
		*(int*)s = num;
		return (std.gt*)num;
	}

	internal static unsafe void azs(std.jr* s)
	{
	}

	/// <summary>
	/// Both words start at _Dest, so the current position and the saved start are equal until one
	/// moves.
	/// </summary>
	internal static unsafe std.jr* azt(std.jr* s, std.gt* _Dest)
	{
		*(int*)s = (int)_Dest;
		*(int*)((byte*)s + 4) = (int)_Dest;
		return s;
	}

	/// <summary>
	/// Stores the allocator pointer and clears the held node pointer.
	/// </summary>
	internal static unsafe std.js* azv(std.js* s, std.ja* _Al_)
	{
		*(int*)s = (int)_Al_;
		*(int*)((byte*)s + 4) = 0;
		return s;
	}

	/// <summary>
	/// Releases ownership: returns the held node pointer and clears it, so a later
	/// NodeHolderJuDestroy frees nothing.
	/// </summary>
	internal static unsafe std.jv* azx(std.ju* s)
	{
		uint num= (uint)(*(int*)((byte*)s + 4));
		*(int*)((byte*)s + 4) = 0;
		return (std.jv*)num;
	}

	internal static unsafe std.gx* azy(std.gs* s, std.gx* _Dest)
	{
		*(int*)_Dest = *(int*)s;
		return _Dest;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool azz(std.gx* s, std.gx* _Right)
	{
		return *(int*)s != *(int*)_Right;
	}

	internal static unsafe std.gk* bab(std.gx* s)
	{
		return (std.gk*)(*(int*)s + 16);
	}

	/// <summary>
	/// Throws a length error when the count at offset 4 has reached the value bat and baw return,
	/// so no more can be added.
	/// </summary>
	internal static unsafe void bad(std.hi* s)
	{
		if (67108863 == *(int*)((byte*)s + 4))
		{
			ThrowLengthError();
		}
	}

	internal static unsafe std.jw* bae(std.jw* s)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		return s;
	}

	internal static unsafe std.ja* bag(std.ja* s)
	{
		return s;
	}

	internal static unsafe std.ia* AllocateIaNodes(std.ij* s, uint _Count)
	{
		// 97612893 * 44 = 4294967292, the largest 44-byte multiple that fits in a uint; sizes of
		// 4096 bytes and up go through AllocateLarge.
		if (_Count > 97612893u)
		{
			ThrowBadArrayNewLength();
		}
		uint num= _Count * 44u;
		void* ptr;
		if (num >= 4096u)
		{
			ptr = AllocateLarge(num);
		}
		else if (num != 0u)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (std.ia*)ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bai(std.ho* s)
	{
		return *((byte*)s + 1) != 0;
	}

	internal static unsafe logic.Lighting.FlashingSpeed* cem(std.hq* s)
	{
		return (logic.Lighting.FlashingSpeed*)s;
	}

	internal static unsafe std.iy* baj(std.iy* s)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		return s;
	}

	internal static unsafe std.jz* bal(std.jq* s)
	{
		return (std.jz*)s;
	}

	internal static unsafe uint bam(std.ka* s, byte* _Keyval)
	{
		return ((uint)(*_Keyval) ^ 2166136261u) * 16777619u;
	}

	/// <summary>
	/// Returns a pointer to the first _Count character equal to *_Ch, or null when _Count is zero
	/// or no match exists.
	/// </summary>
	internal static unsafe char* ban(char* _First, uint _Count, char* _Ch)
	{
		char* ptr= _First;
		uint num= _Count;
		char* ptr2= null;
		short num2= (short)(*(ushort*)_Ch);
		if (_Count != 0u)
		{
			while (*(short*)ptr != num2)
			{
				if (num == 1u)
				{
					return null;
				}
				num -= 1u;
				ptr++;
			}
			ptr2 = ptr;
		}
		return ptr2;
	}

	internal static unsafe void bao(std.kb* s)
	{
		NodeHolderJuDestroy((std.ju*)s);
	}

	/// <summary>
	/// The node pointer lives at offset 4; a zero value means ownership was already released
	/// through azx.
	/// </summary>
	internal static unsafe void NodeHolderJuDestroy(std.ju* s)
	{
		uint num= (uint)(*(int*)((byte*)s + 4));
		if (num != 0u)
		{
			delete((void*)num, 64u);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool baq(std.gx* s, std.gx* _Right)
	{
		return *(int*)s == *(int*)_Right;
	}

	internal static unsafe uint bat(std.hi* s)
	{
		return 67108863u;
	}

	/// <summary>
	/// FNV-1a over one byte: XOR the byte into the offset basis, then multiply by the prime, with
	/// uint wrap-around.
	/// </summary>
	internal static unsafe uint FnvHashByte(byte* _Keyval)
	{
		return ((uint)(*_Keyval) ^ 2166136261u) * 16777619u;
	}

	internal static unsafe std.ig* ceo(std.hi* s)
	{
		return (std.ig*)s;
	}

	internal static unsafe uint baw(std.ig* A_0)
	{
		return 67108863u;
	}

	internal static unsafe std.ig* cer(std.iz* s)
	{
		return (std.ig*)s;
	}

	internal static unsafe std.jb* bay(std.jb* s, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		return s;
	}

	internal static unsafe std.kd* baz(std.kd* s, std._Zero_then_variadic_args_t __unnamed000, float* _Args)
	{
		*(float*)s = *_Args;
		return s;
	}

	internal static unsafe std.je* bba(std.je* s, std.iw* A_0)
	{
		return s;
	}
	internal static unsafe void bbb(std.gt** _Left, std.gt** _Right)
	{
		std.gt* num = (std.gt*)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)num;
	}
	internal static unsafe void bbc(std.ix** _Left, std.ix** _Right)
	{
		std.ix* num = (std.ix*)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)num;
	}
	internal static unsafe a.ca* bbd(a.ca* _Arg)
	{
		return _Arg;
	}
	internal static unsafe logic.Lighting.MbFlags* bbe(logic.Lighting.MbFlags* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.il* bbf(std.il* s, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)s = 0;
		return s;
	}
	internal static unsafe bool* bbg(bool* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.hx* bbh(std.hx* s, std.in_place_t __param0, bool* __param1)
	{
		*(byte*)s = *(byte*)__param1;
		*(sbyte*)((byte*)s + 1) = 1;
		return s;
	}
	internal static unsafe byte* bbi(byte* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.he* bbj(std.he* s, byte* _This_arg, byte* t)
	{
		*(byte*)s = *t;
		*((byte*)s + 1) = *_This_arg;
		return s;
	}
	internal static unsafe logic.Lighting.Colour* bbk(logic.Lighting.Colour* _Arg)
	{
		return _Arg;
	}
	internal static unsafe logic.Lighting.Colour* bbm(logic.Lighting.Colour* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ushort* bbo(ushort* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.hu* bbp(std.hu* s, std.in_place_t __param0, ushort* __param1)
	{
		*(ushort*)s = *__param1;
		*(sbyte*)((byte*)s + 2) = 1;
		return s;
	}
	internal static unsafe logic.Lighting.FlashingSpeed* bbq(logic.Lighting.FlashingSpeed* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.hq* bbr(std.hq* s, std.in_place_t __param0, logic.Lighting.FlashingSpeed* __param1)
	{
		*(byte*)s = *(byte*)__param1;
		*(sbyte*)((byte*)s + 1) = 1;
		return s;
	}
	internal static unsafe void bbs(std.gs* _First, std.gs* _Last)
	{
	}
	internal static unsafe byte* bbv(std.hh* _Pr, std.gu __unnamed001)
	{
		return (byte*)_Pr;
	}
	internal static unsafe logic.Lighting.Colour* bbw(std.hh* _Pr, std.gv __unnamed001)
	{
		return (logic.Lighting.Colour*)((byte*)_Pr + 1);
	}
	/// <summary>
	/// True only when _Bound is a real node (sentinel byte at 13 is zero) and _Keyval does not
	/// compare less than the string stored 16 bytes into that node.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bby(std.hi* s, std.jv* _Bound, std.wstring* _Keyval)
	{
		int num;
		if (*(sbyte*)((byte*)_Bound + 13) == 0 && (byte)((StringCompare(_Keyval, (std.wstring*)((byte*)_Bound + 16)) < 0) ? 1 : 0) == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}
	/// <summary>
	/// Packs a node pointer and a bool into a 5-byte pair; bce is identical.
	/// </summary>
	internal static unsafe std.jn* bbz(std.jn* s, std.jv** _Val1, bool* _Val2)
	{
		*(int*)s = *(int*)_Val1;
		*((byte*)s + 4) = *(byte*)_Val2;
		return s;
	}
	internal static unsafe std.wstring* bca(std.wstring* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.kf* bcb(std.kf* s, std.wstring* _Ptr)
	{
		*(int*)s = (int)_Ptr;
		return s;
	}
	internal static unsafe std.kg* bcc(std.kg* s)
	{
		return s;
	}
	internal static unsafe std.jn* bce(std.jn* s, std.jv** _Val1, bool* _Val2)
	{
		*(int*)s = *(int*)_Val1;
		*((byte*)s + 4) = *(byte*)_Val2;
		return s;
	}
	/// <summary>
	/// Frees a subtree by recursing down each right child and looping down left children, so
	/// recursion depth follows right links only. Each node's left link is read before the node is
	/// freed.
	/// </summary>
	internal static unsafe void TreeEraseJv(std.ie* s, std.ig* _Al, std.jv* _Rootnode)
	{
		if (*(sbyte*)((byte*)_Rootnode + 13) == 0)
		{
			do
			{
				TreeEraseJv(s, _Al, (std.jv*)(*(int*)((byte*)_Rootnode + 8)));
				std.jv* ptr = _Rootnode;
				_Rootnode = (std.jv*)(*(int*)_Rootnode);
				FreeJvNode(_Al, ptr);
			}
			while (*(sbyte*)((byte*)_Rootnode + 13) == 0);
		}
	}
	internal static unsafe void FreeJvNode(std.ig* _Al, std.jv* _Ptr)
	{
		delete(_Ptr, 64u);
	}
	/// <summary>
	/// Same walk as TreeEraseJv for 44-byte nodes; it stops at any node whose byte at 13 is set, so
	/// the sentinel is never freed here.
	/// </summary>
	internal static unsafe void TreeEraseIa(std.ib* s, std.ij* _Al, std.ia* _Rootnode)
	{
		if (*(sbyte*)((byte*)_Rootnode + 13) == 0)
		{
			do
			{
				TreeEraseIa(s, _Al, (std.ia*)(*(int*)((byte*)_Rootnode + 8)));
				std.ia* ptr = _Rootnode;
				_Rootnode = (std.ia*)(*(int*)_Rootnode);
				FreeIaNode(_Al, ptr);
			}
			while (*(sbyte*)((byte*)_Rootnode + 13) == 0);
		}
	}
	internal static unsafe void FreeIaNode(std.ij* _Al, std.ia* _Ptr)
	{
		delete(_Ptr, 44u);
	}
	internal static unsafe void bcm(std.jo** _Obj)
	{
	}
	internal static unsafe void bcn(std.gk** _First, std.gk** _Last)
	{
	}
	internal static unsafe std.ik* bcp(std.ik* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std._Zero_then_variadic_args_t* bcq(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.iw* bcr(std.iw* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.jc* bcs(std.jc* s, std._One_then_variadic_args_t __unnamed000, std.iw* _Val1)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		*(int*)((byte*)s + 8) = 0;
		return s;
	}
	internal static unsafe void bct(std.ix** _Obj)
	{
	}
	internal static unsafe float* bcu(float* _Arg)
	{
		return _Arg;
	}
	internal static unsafe void bcv(std.ia** _Obj, std.ia** _Val)
	{
		*(int*)_Obj = *(int*)_Val;
	}
	internal static unsafe void bcw(std.gt** _First, std.gt** _Last)
	{
	}
	internal static unsafe std.je* bcy(std.je* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.jd* bcz(std.jd* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.ix** bda(std.ix** _Val)
	{
		return _Val;
	}
	internal static unsafe void* bdb(std.ix** _It)
	{
		return _It;
	}
	internal static unsafe std.ix** bdc(std.ix** _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.hh* bdd(std.hh* _Val)
	{
		return _Val;
	}
	internal static unsafe void bde(std.je* __unnamed000, std.hh* _Ptr)
	{
	}
	internal static unsafe void bdf(std.jo** _Obj, std.jo** _Val)
	{
		*(int*)_Obj = *(int*)_Val;
	}
	/// <summary>
	/// Returns the old pointer after storing the new one; bdk does the same for jv slots.
	/// </summary>
	internal static unsafe std.jo* bdg(std.jo** _Val, std.jo** _New_val)
	{
		int num = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.jo*)num;
	}
	internal static unsafe void bdh(std.jv** _Obj)
	{
	}
	internal static unsafe std.kh* bdi(std.kh* _Val)
	{
		return _Val;
	}
	internal static unsafe std.jv* bdk(std.jv** _Val, void** _New_val)
	{
		int num = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.jv*)num;
	}
	/// <summary>
	/// Byte size for _Count 44-byte nodes, using the same overflow guard as AllocateIaNodes.
	/// </summary>
	internal static uint bdl(uint _Count)
	{
		if (_Count > 97612893u)
		{
			ThrowBadArrayNewLength();
		}
		return _Count * 44u;
	}
	internal static unsafe uint bdm(byte* _Keyval)
	{
		return ((uint)(*_Keyval) ^ 2166136261u) * 16777619u;
	}
	/// <summary>
	/// Releases ownership of the held tree node: returns it and zeroes the slot, so bds-style
	/// cleanup skips it.
	/// </summary>
	internal static unsafe std.ia* bdq(std.kj* s)
	{
		uint num = (uint)(*(int*)((byte*)s + 4));
		*(int*)((byte*)s + 4) = 0;
		return (std.ia*)num;
	}
	internal static unsafe std.wstring* bdr(std.gk* _Val)
	{
		return (std.wstring*)_Val;
	}
	/// <summary>
	/// Frees the 32-byte block held at offset 4 when one is present; zero means nothing is owned.
	/// </summary>
	internal static unsafe void bds(std.kl* s)
	{
		uint num = (uint)(*(int*)((byte*)s + 4));
		if (num != 0u)
		{
			delete((void*)num, 32u);
		}
	}
}
