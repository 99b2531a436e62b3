using System;
using System.Windows.Forms;

namespace Win32
{
	// The project's own layer over user32.dll and gdi32.dll. The API functions themselves are
	// declared in Api.Windows.cs on Windows, and in stubs/Win32Api.cs under Mono.
	public partial class Api
	{
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		private const int GCL_STYLE=-26;
		private const uint CS_DROPSHADOW=0x00020000;

		private const int WM_SETREDRAW=0x000B;
		private const int BM_CLICK=0x00F5;


		// Windows version as major*100+minor: Windows 2000 (5.0) gives 500.
		public static int GetOsVersion()
		{
			uint Version=GetVersion();
			return (int)(Version & 0xFF)*100+(int)((Version>>8) & 0xFF);
		}


		// Copies the window's region into hRgn; false when the window has none (ERROR).
		public static bool GetWindowRgn(IntPtr hWnd, IntPtr hRgn)
		{
			return GetWindowRgnApi(hWnd,hRgn)!=0;
		}


		public static void UseDropShadow(IntPtr hWnd)
		{
			SetClassLong(hWnd,GCL_STYLE,GetClassLong(hWnd,GCL_STYLE) | CS_DROPSHADOW);
		}


		public static void ControlDrawingDisable(IntPtr hWnd)
		{
			SendMessage(hWnd,WM_SETREDRAW,IntPtr.Zero,IntPtr.Zero);
		}


		public static void ControlDrawingEnable(IntPtr hWnd)
		{
			SendMessage(hWnd,WM_SETREDRAW,(IntPtr)1,IntPtr.Zero);
			Control.FromHandle(hWnd).Refresh();
		}


		public static void ButtonClick(IntPtr hWnd)
		{
			SendMessage(hWnd,BM_CLICK,IntPtr.Zero,IntPtr.Zero);
		}


		public static int LoWrd(uint Value)
		{
			return (int)(Value & 0xFFFF);
		}


		public static int HiWrd(uint Value)
		{
			return (int)((Value>>16) & 0xFFFF);
		}
	}
}
