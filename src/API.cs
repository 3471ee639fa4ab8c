using System;
using System.Runtime.InteropServices;

namespace XPizeSettings
{
	/// <summary>
	/// The Win32 calls that XPize makes: finding the desktop icon list view and sending it
	/// messages, broadcasting setting changes, and the shutdown privilege for a restart.
	/// </summary>
	public class API
	{
		/// <summary>
		/// One privilege for AdjustTokenPrivileges: count, locally unique id and attributes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct TokPriv1Luid
		{
			public int Count;
			public long Luid;
			public int Attr;
		}

		[DllImport("user32.dll")]
		public static extern int FindWindowA(string lpClassName, string lpWindowName);

		[DllImport("user32.dll")]
		public static extern int FindWindowExA(int hwndParent, int hwndChildAfter, string lpszClass, string lpszWindow);

		[DllImport("user32.dll")]
		public static extern uint SendMessage(int hWnd, int msg, int wParam, uint lParam);

		[DllImport("user32.dll")]
		public static extern bool InvalidateRect(int hWnd, int lpRect, bool bErase);

		[DllImport("user32.dll")]
		public static extern bool ExitWindowsEx(int uFlags, int dwReason);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GetCurrentProcess();

		[DllImport("advapi32.dll")]
		public static extern bool OpenProcessToken(IntPtr processHandle, int desiredAccess, ref IntPtr tokenHandle);

		[DllImport("advapi32.dll")]
		public static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);

		[DllImport("advapi32.dll")]
		public static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAllPrivileges, ref TokPriv1Luid newState, int bufferLength, IntPtr previousState, IntPtr returnLength);
	}
}
