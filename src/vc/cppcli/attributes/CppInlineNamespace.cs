/*
 * Declares seven assembly-level attribute classes of identical shape, each named
 * CppInlineNamespaceAttribute and each in its own namespace: i, q, g, f, j, o and h. Each
 * constructor takes a libname string and discards it, so the attribute exists only as metadata on
 * the assembly. Because AllowMultiple is true, one assembly can carry several instances, each with
 * a different libname.
 */
namespace vc.cppcli.attributes.i
{
    using System;

    /// <summary>
    /// Allowed only on assemblies, and may be applied more than once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
	    /// <summary>
	    /// The argument is recorded only in the attribute metadata; no field keeps it.
	    /// </summary>
	    public CppInlineNamespaceAttribute(string libname)
	    {
	    }
    }
}

namespace vc.cppcli.attributes.q
{

    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
	    /// <summary>
	    /// Same as the other classes: libname is accepted and not kept.
	    /// </summary>
	    public CppInlineNamespaceAttribute(string libname)
	    {
	    }
    }
}

namespace vc.cppcli.attributes.g
{

    using System;

    /// <summary>
    /// Same shape as the classes above, in its own namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
	    public CppInlineNamespaceAttribute(string libname)
	    {
	    }
    }
}

namespace vc.cppcli.attributes.f
{

    using System;

    /// <summary>
    /// Identical to the other attribute classes apart from its namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
	    public CppInlineNamespaceAttribute(string libname)
	    {
	    }
    }
}

namespace vc.cppcli.attributes.j
{

    using System;

    /// <summary>
    /// Applied to assemblies only, with repeats allowed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
	    public CppInlineNamespaceAttribute(string libname)
	    {
	    }
    }
}

namespace vc.cppcli.attributes.o
{

    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
	    public CppInlineNamespaceAttribute(string libname)
	    {
	    }
    }
}

namespace vc.cppcli.attributes.h
{

    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
	    /// <summary>
	    /// The constructor body is empty; reading the attribute back yields no libname property.
	    /// </summary>
	    public CppInlineNamespaceAttribute(string libname)
	    {
	    }
    }
}
