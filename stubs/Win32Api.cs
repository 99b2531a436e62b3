// Stand-in for user32.dll and gdi32.dll under Mono, compiled in place of src/Win32/Api.Windows.cs
// where those Windows DLLs do not exist. It carries out the same calls on the Windows Forms
// objects themselves: regions are System.Drawing.Region objects behind handles, windows are the
// controls that Control.FromHandle finds, and the z-order is kept in a list of its own.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Win32
{
	public partial class Api
	{
		private const int RGN_AND=1;
		private const int NULLREGION=1;
		private const int COMPLEXREGION=3;
		private const int GW_HWNDNEXT=2;
		private const int LWA_ALPHA=2;
		private const int WM_SIZE=0x0005;
		private const uint SWP_NOSIZE=0x0001;
		private const uint SWP_NOMOVE=0x0002;
		private const uint SWP_NOZORDER=0x0004;

		private static Dictionary<IntPtr,Region> Regions=new Dictionary<IntPtr,Region>();
		private static int LastRegion=0;
		private static Graphics RegionGraphics=Graphics.FromImage(new Bitmap(1,1));

		// Top-level windows met so far, top first.
		private static List<IntPtr> ZOrder=new List<IntPtr>();
		private static Dictionary<IntPtr,uint> ClassStyles=new Dictionary<IntPtr,uint>();
		private static List<Control> Met=new List<Control>();

		private static MethodInfo ControlWndProc=typeof(Control).GetMethod("WndProc",BindingFlags.Instance | BindingFlags.NonPublic);


		// The control behind a window handle. The first time a window is met, it is put at the
		// bottom of the z-order (when top-level) and from then on gets WM_SIZE after each size
		// change, as Windows sends it.
		private static Control Window(IntPtr hWnd)
		{
			Control Ctrl=Control.FromHandle(hWnd);
			if (Ctrl!=null && !Met.Contains(Ctrl))
				{
					Met.Add(Ctrl);
					if (Ctrl.Parent==null) ZOrder.Add(hWnd);
					Ctrl.HandleDestroyed+=delegate(object sender, EventArgs e) { ZOrder.Remove(hWnd); Met.Remove(Ctrl); };
					Ctrl.SizeChanged+=delegate(object sender, EventArgs e)
						{
							Size Client=Ctrl.ClientSize;
							SendMessage(Ctrl.Handle,WM_SIZE,IntPtr.Zero,(IntPtr)((Client.Height<<16) | Client.Width));
						};
				}
			return Ctrl;
		}


		// Regions
		//--------------------------------
		public static IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
		{
			IntPtr hRgn=(IntPtr)(++LastRegion);
			Regions[hRgn]=new Region(Rectangle.FromLTRB(nLeftRect,nTopRect,nRightRect,nBottomRect));
			return hRgn;
		}

		public static int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode)
		{
			Region Result=Regions[hrgnSrc1].Clone();
			if (fnCombineMode==RGN_AND)
				{Result.Intersect(Regions[hrgnSrc2]);}
			else
				{Result.Union(Regions[hrgnSrc2]);}
			Regions[hrgnDest].Dispose();
			Regions[hrgnDest]=Result;
			return Result.IsEmpty(RegionGraphics) ? NULLREGION : COMPLEXREGION;
		}

		public static int OffsetRgn(IntPtr hrgn, int nXOffset, int nYOffset)
		{
			Regions[hrgn].Translate(nXOffset,nYOffset);
			return COMPLEXREGION;
		}

		public static bool DeleteObject(IntPtr hObject)
		{
			Regions[hObject].Dispose();
			return Regions.Remove(hObject);
		}

		// The window owns the region from now on.
		public static int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw)
		{
			Window(hWnd).Region=Regions[hRgn];
			Regions.Remove(hRgn);
			return 1;
		}

		private static int GetWindowRgnApi(IntPtr hWnd, IntPtr hRgn)
		{
			Region WindowRegion=Window(hWnd).Region;
			if (WindowRegion==null) return 0;
			Regions[hRgn].Dispose();
			Regions[hRgn]=WindowRegion.Clone();
			return COMPLEXREGION;
		}


		// Windows
		//--------------------------------
		public static bool IsWindow(IntPtr hWnd)
		{
			Control Ctrl=Control.FromHandle(hWnd);
			return Ctrl!=null && !Ctrl.IsDisposed;
		}

		public static bool GetWindowRect(IntPtr hWnd, ref RECT lpRect)
		{
			Control Ctrl=Window(hWnd);
			Rectangle Bounds=Ctrl.Parent==null ? Ctrl.Bounds : Ctrl.Parent.RectangleToScreen(Ctrl.Bounds);
			lpRect.left=Bounds.Left;
			lpRect.top=Bounds.Top;
			lpRect.right=Bounds.Right;
			lpRect.bottom=Bounds.Bottom;
			return true;
		}

		public static bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint)
		{
			Window(hWnd).SetBounds(X,Y,nWidth,nHeight);
			return true;
		}

		public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
		{
			Control Ctrl=Window(hWnd);
			if ((uFlags & SWP_NOMOVE)==0) Ctrl.Location=new Point(X,Y);
			if ((uFlags & SWP_NOSIZE)==0) Ctrl.Size=new Size(cx,cy);
			if ((uFlags & SWP_NOZORDER)==0)
				{
					if (hWndInsertAfter==IntPtr.Zero)
						{
							ZOrder.Remove(hWnd);
							ZOrder.Insert(0,hWnd);
						}
					else if (hWndInsertAfter!=hWnd)
						{
							ZOrder.Remove(hWnd);
							ZOrder.Insert(ZOrder.IndexOf(hWndInsertAfter)+1,hWnd);
						}
					for (int i=ZOrder.Count-1;i>=0;i--)
						Control.FromHandle(ZOrder[i]).BringToFront();
				}
			return true;
		}

		public static IntPtr GetWindow(IntPtr hWnd, int uCmd)
		{
			Window(hWnd);
			int Index=ZOrder.IndexOf(hWnd);
			if (uCmd!=GW_HWNDNEXT || Index<0 || Index+1>=ZOrder.Count) return IntPtr.Zero;
			return ZOrder[Index+1];
		}

		public static bool SetLayeredWindowAttributes(IntPtr hwnd, int crKey, byte bAlpha, int dwFlags)
		{
			Form Frm=(Form)Window(hwnd);
			if ((dwFlags & LWA_ALPHA)!=0) Frm.Opacity=bAlpha/255.0;
			return true;
		}

		// BM_CLICK clicks the button; any other message goes to the control's own WndProc.
		public static IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
		{
			Control Ctrl=Window(hWnd);
			if (Msg==BM_CLICK)
				{
					((Button)Ctrl).PerformClick();
					return IntPtr.Zero;
				}
			object[] Args=new object[] {Message.Create(hWnd,Msg,wParam,lParam)};
			ControlWndProc.Invoke(Ctrl,Args);
			return ((Message)Args[0]).Result;
		}

		// The class style is only kept: nothing draws a shadow under X11.
		private static uint GetClassLong(IntPtr hWnd, int nIndex)
		{
			Window(hWnd);
			uint Style;
			ClassStyles.TryGetValue(hWnd,out Style);
			return Style;
		}

		private static uint SetClassLong(IntPtr hWnd, int nIndex, uint dwNewLong)
		{
			uint Previous=GetClassLong(hWnd,nIndex);
			ClassStyles[hWnd]=dwNewLong;
			return Previous;
		}

		// The running system's version, packed as Windows packs it: major in the low byte, minor
		// in the next, build in the high word.
		private static uint GetVersion()
		{
			Version Os=Environment.OSVersion.Version;
			return (uint)(Os.Major | (Os.Minor<<8) | (Math.Max(Os.Build,0)<<16));
		}
	}
}
