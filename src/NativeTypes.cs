// Opaque native types of the 32-bit layout: each size comes from the offsets the code uses.
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Exact_args_t { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Iterator_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Nontrivial_dummy_type { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _One_then_variadic_args_t { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Zero_then_variadic_args_t { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct at { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct bc { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct ce { }
    /// <summary>
    /// StringConstruct keeps up to 7 characters plus the terminator inline at offset 0, and from 8
    /// on stores a heap buffer address there instead; the count is at 16 and the capacity at 20,
    /// and a capacity of 8 or more marks the heap case. For example, 5 characters stay inline with
    /// capacity 7, while 12 characters take a 26-byte buffer with capacity 12. The Size sets the
    /// pointer stride, so LightingCheckBoard's strings + 1 moves 24 bytes and four strings fill its
    /// 96-byte block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ch
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct sentry { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct cj { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ck { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct cm { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct es { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct fi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gj { }
    /// <summary>
    /// LightingFindBoard fills a wstring at 0 and an int of flags at 24, and MapInsertHint copies
    /// that int to node offset 40. pairs + index steps 28 bytes, which matches the count * 28 bytes
    /// allocated.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct gk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gm { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gs { }
    /// <summary>
    /// HashRehash allocates count * 2 of these, so each bucket is a pair of 4-byte node addresses,
    /// 8 bytes in all. That is why HashBucket multiplies by 8 and why the vector ends at vector +
    /// count * 8; 8 buckets take 16 entries, or 64 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gt { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct gu { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct gv { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gx { }
    /// <summary>
    /// HashInsertOrAssign reads it through the offsets of hd, so both must stay 32 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct hc { }
    /// <summary>
    /// The Containers code uses offset 4 for the list head address, 8 for the element count, 12 and
    /// 16 for the start and end of the bucket vector, 20 for the end of its allocation, 24 for the
    /// mask and 28 for the bucket count. The mask is the count minus one, which works because
    /// HashRehash rounds the count up to a power of two: with 8 buckets the mask is 7, so hash 0x2B
    /// lands in bucket 3, 24 bytes past the start.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct hd
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Clear_guard { }
        [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Range_eraser { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct he { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hi { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct hj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hl { }
    /// <summary>
    /// Holds the head node address at 0 and the element count at 4, which MapInsertHint increments
    /// after each insert; LightingFindBoard allocates exactly these 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hm { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hn { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct ho { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct hq { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hs { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hu { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct hv { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct hx { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct hy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hz { }
    /// <summary>
    /// Holds the left child at 0, the parent at 4 and the right child at 8, a byte at 12, then a
    /// byte at 13 that stops every descent when it is nonzero. A new node gets 0 in bytes 12 and 13
    /// through one short write, and its empty children point at the head. The wstring key sits at
    /// 16 and the flags int at 40, so 16 + 24 + 4 gives the 44 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct ia { }
    /// <summary>
    /// LightingFindBoard passes the map address as this type to TreeEraseIa.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ib { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ie { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ig { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ih { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ij { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ik { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct il { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct im { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct in_place_t { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct io { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct iq { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct it { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct iv { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct iw { }
    /// <summary>
    /// Holds the next node at 0 and the previous one at 4, then the one-byte key at 8 that
    /// FnvHashByte hashes, and the 3-byte Colour at 9, which fills the 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ix { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iy { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct iz { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ja { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jb { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jc { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jd { }
    /// <summary>
    /// Only ever used as a pointer: HashClear, HashRehash and HashInsertOrAssign pass the table
    /// address plus 4 as one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct je { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jh { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ji { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jk { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jl { }
    /// <summary>
    /// HashInsertOrAssign writes the node address at 0 and a byte at 4 that is 1 when a node was
    /// inserted, or 0 when the key existed and only its Colour was assigned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jn { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct jo { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct js { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ju { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct jv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jw { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jz { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ka { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kb { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct kd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct kf { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct kg { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct kh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct km { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kn { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct kp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kq { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct kr { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ks { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct kx { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ky { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct kz { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct lc { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ok { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ol { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct piecewise_construct_t { }
    [StructLayout(LayoutKind.Sequential, Size = 144)] internal struct sx { }
    [StructLayout(LayoutKind.Sequential, Size = 184)] internal struct sy { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct ta { }
}

namespace std.filesystem
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct file_status { }
    [StructLayout(LayoutKind.Sequential, Size = 92)] internal struct filesystem_error { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct path { }
}

namespace logic
{
    /// <summary>
    /// Holds the IsaDrv address at offset 0, set by SioConstruct; ConstructLighting allocates
    /// exactly these 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct Sio { }
    /// <summary>
    /// SioConstruct allocates these 8 bytes and hands them to IsaDrvOpen.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IsaDrv { }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct Lighting
    {
        /// <summary>
        /// The values 0 to 6 fit in the three bits that FlashingSpeedBits masks, so
        /// SetFlashingSpeed writes them unshifted. Disabled is 0, the value SetBreathingModeEnabled
        /// requires before it turns breathing on.
        /// </summary>
        internal enum FlashingSpeed : byte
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
        /// HashInsertOrAssign copies exactly these three bytes into node offset 9.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 3)] internal struct Colour { }

        /// <summary>
        /// The board's flags, kept by ConstructLighting from the board table.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct MbFlags { }
    }
}

namespace a
{
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ca { }
}

namespace c
{
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct __clr_placement_new_t { }
}

namespace n
{
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct __clr_placement_new_t { }
}

[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _variant_t { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
