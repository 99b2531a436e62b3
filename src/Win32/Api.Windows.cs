/*
 * Declares the Windows entry points behind the partial class Api: region calls from gdi32, window,
 * message and class-style calls from user32, and GetVersion from kernel32. SkinEngine calls the
 * public ones directly to build and apply regions. The private ones are reached through the
 * wrappers in Api.cs, which turn GetWindowRgn's result into a bool, add the drop-shadow class
 * style and repack the version number.
 */
using System;
using System.Runtime.InteropServices;

namespace Win32
{
	// The Windows bindings of Api, compiled when the project is built on Windows.
	public partial class Api
	{
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("gdi32.dll")]
		public static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode);

		[DllImport("gdi32.dll")]
		public static extern int OffsetRgn(IntPtr hrgn, int nXOffset, int nYOffset);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// When the call succeeds, the system owns hRgn, so the caller must not delete it
		/// afterwards.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

		/// <summary>
		/// The entry point is renamed so that Api.cs can expose a bool GetWindowRgn under the plain
		/// name.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="GetWindowRgn")]
		private static extern int GetWindowRgnApi(IntPtr hWnd, IntPtr hRgn);

		[DllImport("user32.dll")]
		public static extern bool IsWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

		[DllImport("user32.dll")]
		public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		[DllImport("user32.dll")]
		public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

		[DllImport("user32.dll")]
		public static extern bool SetLayeredWindowAttributes(IntPtr hwnd, int crKey, byte bAlpha, int dwFlags);

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern uint GetClassLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		private static extern uint SetClassLong(IntPtr hWnd, int nIndex, uint dwNewLong);

		[DllImport("kernel32.dll")]
		private static extern uint GetVersion();
	}
}
