using System;
using System.Runtime.InteropServices;

namespace Smic
{
	/// <summary>
	/// Windows clipboard calls, used to copy drawings as enhanced metafiles.
	/// </summary>
	public class Win32
	{
		[DllImport("user32.dll", EntryPoint = "OpenClipboard")]
		private static extern bool User32OpenClipboard(IntPtr hWndNewOwner);
		[DllImport("user32.dll")]
		public static extern bool EmptyClipboard();
		[DllImport("user32.dll")]
		public static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
		[DllImport("user32.dll")]
		public static extern bool CloseClipboard();

		/// <summary>
		/// False when the clipboard is held by another window, or where user32 is missing.
		/// </summary>
		public static bool OpenClipboard(IntPtr hWndNewOwner)
		{
			try
			{
				return User32OpenClipboard(hWndNewOwner);
			}
			catch (DllNotFoundException)
			{
				return false;
			}
			catch (EntryPointNotFoundException)
			{
				return false;
			}
		}

		public static IntPtr SetClipboardData(int uFormat, IntPtr hMem)
		{
			return SetClipboardData((uint)uFormat, hMem);
		}
	}
}
