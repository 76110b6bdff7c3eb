using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using Microsoft.VisualC;
using ATL;
using MDB;
using std;

#pragma warning disable 109
internal partial class Module1
{
	/// <summary>
	/// Registers func at the end of an encoded exit list, growing the block when full. Returns 0 on
	/// success and -1 when func is null, the lock is not taken, or growth fails.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void>* begin = null;
		delegate*<void>* end = null;
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		if (EnterExitListLock())
		{
			try
			{
				try
				{
					// Both ends are stored encoded, so they are decoded before any arithmetic and
					// encoded again before being written back.
					begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					int usedBytes = (int)((nint)end - (nint)begin);
					// Byte distance over 4 gives the used slot count. When size minus one is below
					// it the list is full, and a size of 0 wraps to the maximum so it never counts
					// as full.
					if (unchecked(*__pexit_list_size - 1u) < ((uint)usedBytes >> 2))
					{
						try
						{
							// Growth doubles the size, capped at 2048 extra bytes. For example, 32
							// slots means 128 bytes plus 128 gives 256 bytes.
							uint oldBytes = *__pexit_list_size * 4;
							uint growBytes;
							if (oldBytes < 2048)
							{
								growBytes = oldBytes;
							}
							else
							{
								growBytes = 2048u;
							}
							// The slot count below grows by the same amount, at most 512 slots,
							// which is 2048 bytes over 4.
							begin = (delegate*<void>*)Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(oldBytes + growBytes))).ToPointer();
							// The end pointer is rebuilt from the saved byte offset because the
							// reallocation may move the block.
							end = (delegate*<void>*)((nint)begin + usedBytes);
							uint oldSize = *__pexit_list_size;
							uint growSize;
							if (512 < oldSize)
							{
								growSize = 512u;
							}
							else
							{
								growSize = oldSize;
							}
							*__pexit_list_size = oldSize + growSize;
						}
						catch (OutOfMemoryException)
						{
							// If the larger growth fails, the fallback adds 16 bytes to the buffer,
							// the 4 slots that the size grows by.
							begin = (delegate*<void>*)Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(*__pexit_list_size * 4 + 16))).ToPointer();
							end = (delegate*<void>*)((nint)begin + usedBytes);
							*__pexit_list_size = *__pexit_list_size + 4;
						}
					}
					*end = func;
					// Each slot is 4 bytes wide, which matches the 4-byte pointer layout used
					// throughout.
					end = (delegate*<void>*)((nint)end + 4);
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// The lock is released even if growth throws. An OutOfMemoryException leaves registered
				// null, so the call returns -1.
				LeaveExitListLock();
			}
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		// Sets up the module exit list with 128 bytes, which is 32 four-byte slots. The list
		// starts empty because the begin and end pointers are equal.
		int result = 0;
		if (IsDefaultAppDomain())
		{
			__onexitbegin_m = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		// Same setup for the app-domain list. Unlike _initatexit_m, this one returns 1 even when
		// IsDefaultAppDomain() is false.
		if (IsDefaultAppDomain())
		{
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetCurrentModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		// The token is reinterpreted as a metadata method token of this module, so it must belong
		// to the same module as CrtImplementationDetails.ThisModule.
		global::System.IntPtr functionPointer = GetCurrentModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
