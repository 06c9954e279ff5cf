using System;
using System.Runtime.InteropServices;

namespace OBSADEX
{
	/// <summary>
	/// Constants, enums and coredll P/Invoke declarations used by the device classes.
	/// </summary>
	internal class Win32
	{
		internal const int		INVALID_HANDLE_VALUE = -1;
		internal const int		WM_USER              = 0x400;
		internal const uint		INFINITE_TIME		 = 0xffffffff;

		Win32() {}

		/// <summary>
		/// Values up to NOT_FOUND mirror the Win32 error codes named in the comments. The RFID
		/// range reuses 0x20000400 and 0x20000700 for both its bounds and real codes, so ToString
		/// can return either name.
		/// </summary>
		internal enum	EN_ERROR : uint
		{
			SUCCESS                = 0,
			FILE_NOT_FOUND         = 2,	// ERROR_FILE_NOT_FOUND
			TOO_MANY_OPEN_FILES    = 4,	// ERROR_TOO_MANY_OPEN_FILES
			ACCESS_DENIED          = 5, // ERROR_ACCESS_DENIED
			INVALID_HANDLE_VALUE   = 6, // ERROR_INVALID_HANDLE
			NOT_ENOUGHT_MEMORY     =  8, // ERROR_NOT_ENOUGH_MEMORY
			NOT_READY              = 21, // ERROR_NOT_READY
			GEN_FAILURE            = 31, // ERROR_GEN_FAILURE
			SHARING_VIORATION      = 32, // ERROR_SHARING_VIOLATION
			NOT_SUPPORTED          = 50, // ERROR_NOT_SUPPORTED
			DEV_NOT_EXIST          = 55, // ERROR_DEV_NOT_EXIST
			INVALID_PARAMETER      = 87, // ERROR_INVALID_PARAMETER
			NOT_FOUND              = 1168,// ERROR_NOT_FOUND
			_RFID_SPECIFIC_MIN_    = 0x20000400,  //+0x400
			TAG_NO_DETECT          = 0x20000400,
			TAG_WRITE_VERIFY_FAILURE = 0x20000401,
			TAG_COMM_FAILURE       = 0x20000500,
			TAG_ERRCODE_OTHER      = 0x20000600,
			TAG_ERRCODE_MEM_OVERRUN= 0x20000603,
			TAG_ERRCODE_MEM_LOCK   = 0x20000604,
			TAG_ERRCODE_LOW_POWER  = 0x2000060B,
			TAG_ERRCODE_NON_SPECIFIC = 0x2000060F,
			TAG_CARRIER_TIMEUP     = 0x20000700,
			_RFID_SPECIFIC_MAX_ = 0x20000700,	//+0x700

			/// <summary>
			/// A uint enum lets native 32-bit results, including 0xFFFFFFFF, cast without overflow.
			/// </summary>
			LAST_ERROR = 0xFFFFFFFF
		}
		
		[DllImport("coredll", EntryPoint="PostMessage", SetLastError=true)]
		internal static extern bool POST_MESSAGE(
			System.IntPtr hWnd, uint Msg, uint wParam, uint lParam
		);

		[DllImport("coredll", EntryPoint="CreateFileW", SetLastError=true)]
		internal static extern IntPtr	CREATE_FILE(
			string				fileName,
			EN_FILE_ACCESS		desiredAccess,
			EN_FILE_SHARED		shareMode,
			int				security,
			EN_FILE_MODE		mode,
			EN_FILE_ATTRIBUTE	flagsAndAttributes,
			IntPtr				hTemplateFile
		);
		internal enum	EN_FILE_ACCESS	: uint
		{
			GENERIC_READ	= 0x80000000,
			GENERIC_WRITE	= 0x40000000,
		}
		internal enum	EN_FILE_SHARED	: uint
		{
			READ	= 0x00000001,
			WRITE	= 0x00000002
		}
		internal enum	EN_FILE_MODE	: uint
		{
			CREATE_NEW			= 1,
			CREATE_ALWAYS		= 2,
			OPEN_EXISTING		= 3,
			OPEN_ALWAYS			= 4,
			TRUNCATE_EXISTING	= 5
		}
		internal enum	EN_FILE_ATTRIBUTE	: uint
		{
			ARCHIVE		= 32,
			HIDDEN		= 2,
			NORMAL		= 128,
			READONLY	= 1,
			SYSTEM		= 4,
			TEMPORARY	= 256
		}
        
		/// <summary>
		/// Only the first byte is passed by reference, so the native call writes numberOfRead bytes
		/// from buffer[offset] onward. The caller must check that the range fits.
		/// </summary>
		[DllImport("coredll", EntryPoint="ReadFile", SetLastError=true)]
		internal static extern bool READ_FILE(
			IntPtr				hFile,
			out byte			buffer,
			uint				numberOfRead,
			out uint			numberOfBytesRead,
			[In] int			lpOverlapped
		);

		[DllImport("coredll", EntryPoint="WriteFile", SetLastError=true)]
		internal static extern bool WRITE_FILE(
			IntPtr				hFile,
			ref byte			buffer,
			uint				numberOfWrite,
			out uint			numberOfBytesWrite,
			IntPtr              lpOverlapped
		);

		[DllImport("coredll", EntryPoint="CloseHandle", SetLastError=true)]
		internal static extern bool CLOSE_HANDLE(IntPtr handle);

		[DllImport("coredll", EntryPoint="CreateEventW", SetLastError=true)]
		internal static extern IntPtr CREATE_EVENT(
			int	lpEventAttributes,
			// Pointer to SECURITY_ATTRIBUTES structure, null: gives to child the event handle and inherit
			bool		bManualReset,
			// TRUE is manual reset
			bool		bInitialState,
			// Specifies whether the initial state of the event object is signaled.
			string		evtName
			// pointer to an event-object name
		);

		[DllImport("coredll", SetLastError=true)]
		internal static extern bool EventModify(
			// Changes the state of the specified event object.
			System.IntPtr	handle,
			// Handle of an event-event object
			uint			func	// 1 :RESET, 2: PULSE, 3: SET
		);

		internal static bool _SetEvent(
			// Sets the specified event object to the signaled state.
			System.IntPtr	handle
			// Handle of an event object.
		) {
			
			// Value 3 selects SET in EventModify.
			return EventModify(handle, 3);
		}
		
		[DllImport("coredll", EntryPoint="WaitForMultipleObjects", SetLastError=true)]
		internal static extern uint WAIT_ANY(
			// Waits until one or all of the specified objects are in the signaled state or the time-out interval elapses.
			uint			nCount,
			// The number of object handles in the array pointed to by lpHandles.
			[In] IntPtr[]	lpHandles,
			// An array of object handles.
			// This array can contain handles to objects of different types.
			bool			fWaitAll,
			// If TRUE, the function returns when all
			// are signaled
			uint			milliseconds
			// The time-out interval, in milliseconds.
		);

		/// <summary>
		/// Opens the device for read and write with share mode 0. The caller owns the returned
		/// handle and must pass it to CloseDevice.
		/// </summary>
		internal static IntPtr OpenDevice(string deviceName) {
			IntPtr	ret = (System.IntPtr)INVALID_HANDLE_VALUE;

			ret = CREATE_FILE(
				deviceName,
				EN_FILE_ACCESS.GENERIC_READ | EN_FILE_ACCESS.GENERIC_WRITE,
				0, 
				0,
				EN_FILE_MODE.OPEN_EXISTING,
				0, 
				System.IntPtr.Zero
			);

			// TOO_MANY_OPEN_FILES is reported as already opened because the handle is opened
			// without sharing.
			if(ret == (System.IntPtr)INVALID_HANDLE_VALUE) {
				EN_ERROR	ret2 = (EN_ERROR)(uint)Marshal.GetLastWin32Error();
				if(ret2 == EN_ERROR.TOO_MANY_OPEN_FILES) {
					throw new OBSADEX.Exception.SecurityException(deviceName + " is already opened.");
				} else if(ret2 == EN_ERROR.DEV_NOT_EXIST) {
					throw new OBSADEX.Exception.DeviceNotFoundException(deviceName + "is not exist");
				} else {
					throw new System.SystemException();
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns true or throws; false is never returned.
		/// </summary>
		internal static bool CloseDevice(IntPtr hPort, string deviceName) {
			bool	ret = false;

			ret = CLOSE_HANDLE(hPort);
			if(ret == false) {
				EN_ERROR	ret2 = (EN_ERROR)(uint)Marshal.GetLastWin32Error();
				if(ret2 == EN_ERROR.INVALID_HANDLE_VALUE) {
					throw new OBSADEX.Exception.ObjectDisposedException(deviceName + " is not opened");
				} else {
					throw new System.SystemException();
				}
			}
			return ret;
		}

		internal static int ReadDevice(IntPtr hPort, string deviceName, byte[] buffer, int offset, int len) {
			uint	readlen = 0;

			// Guards the pinned single-byte buffer passed to the native call. For example, a
			// 10-byte buffer with offset 8 and len 4 is rejected because 8 + 4 > 10.
			if(buffer.Length < (offset + len)) {
				throw new System.ArgumentException(
					"The invalid range of the buffer is referred to.");
			}

			// Reads straight into the caller's array starting at offset. It may return fewer bytes
			// than len.
			bool	ret = READ_FILE(hPort, out buffer[offset], (uint)len, out readlen, 0);
			if(ret == false) {
				// Unlike OpenDevice, this casts the int straight to EN_ERROR without going through
				// uint first.
				EN_ERROR	ret2 = (EN_ERROR)Marshal.GetLastWin32Error();
				if(ret2 == EN_ERROR.INVALID_HANDLE_VALUE) {
					throw new OBSADEX.Exception.ObjectDisposedException(
						deviceName + " is not opened.");
				} else {
					throw new System.SystemException();
				}
			}
			return (int)readlen;
		}

		/// <summary>
		/// The number of bytes written is not checked, so a short write is not reported.
		/// </summary>
		internal static void WriteDevice(IntPtr hPort, string deviceName, byte[] buffer, int offset, int len) {
			uint	writelen;

			if(buffer.Length < (offset + len)) {
				throw new System.ArgumentException(
					"The invalid range of the buffer is referred to.");
			}

			bool	ret = WRITE_FILE(hPort, ref buffer[offset], (uint)len, out writelen, System.IntPtr.Zero);
			if(ret == false) {
				EN_ERROR	ret2 = (EN_ERROR)Marshal.GetLastWin32Error();
				if(ret2 == EN_ERROR.INVALID_HANDLE_VALUE) {
					throw new OBSADEX.Exception.ObjectDisposedException(
						deviceName + " is not opened.");
				} else {
					throw new System.SystemException();
				}
			}
		}

		[DllImport("coredll", EntryPoint="GetFileSize", SetLastError=true)]
		internal static extern uint GET_FILE_SIZE(
			IntPtr		hFile,
			out uint	highsize
		);
        
		[DllImport("coredll", EntryPoint="SetFileTime", SetLastError=true)]
		internal static extern bool SET_FILE_TIME(
			IntPtr	hFile,
			ref long creation,
			ref long lastw,
			ref long lasta
		);
	}
}
