/*
 * Base for types that keep a pointer-sized native handle and an int of flags; subclasses set both,
 * while only the flags can be read from outside.
 */
using System.Diagnostics;

namespace Evmera.Core2;

internal abstract class NativeHandleBase
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private nint handle;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int flags;

	protected nint GetHandle()
	{
		return handle;
	}

	protected void SetHandle(nint value)
	{
		handle = value;
	}

	public int GetFlags()
	{
		return flags;
	}

	protected void SetFlags(int value)
	{
		flags = value;
	}
}
