using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VISTA_Skin
{
	// The skin's shared state, the drawn background and the window's region.
	public class SkinEngine
	{
		public static SkinEngine SK=new SkinEngine();

		// Namespace whose Properties.Resources hold the skin's bitmaps
		public string UseNameSpace;

		public int FixCaptionLeft;
		public int FixCaptionRight;
		public int FixCaptionHeight;
		public int FixBottomHeight;

		public int DockMin;
		public int DockHeight;
		public int DockHeightMax;
		public bool IsDocked;
		public bool IsMaximized;
		public bool IsResizable=true;

		public byte Alpha;
		public byte OpacityLayerBackground;
		public Color ColorLayerBackground;
		public Color ColorCaptionEnabled;
		public Color ColorCaptionDisabled;
		public Color TooltipBackColor;
		public Color TooltipForeColor;

		// Outer window size the current region was built for
		public int LastRgnWidth;
		public int LastRgnHeight;

		private const int RGN_OR=2;


		// Draws the background from the nine skin pieces: the corners at their own size, the
		// sides and the centre stretched between them.
		public Bitmap DrawBackGround(int Width, int Height)
		{
			ResourceManager Skin=new ResourceManager(UseNameSpace+".Properties.Resources",typeof(SkinEngine).Assembly);
			int Right=Width-FixCaptionRight;
			int Bottom=Height-FixBottomHeight;
			int MiddleWidth=Right-FixCaptionLeft;
			int MiddleHeight=Bottom-FixCaptionHeight;

			Bitmap bmp=new Bitmap(Width,Height);
			using (Graphics g=Graphics.FromImage(bmp))
				{
					// Nearest-neighbour with a half-pixel offset, so no piece's edge is blended
					// into its neighbour's.
					g.InterpolationMode=InterpolationMode.NearestNeighbor;
					g.PixelOffsetMode=PixelOffsetMode.Half;

					DrawPiece(g,Skin,"TopLeft",0,0,-1,-1);
					DrawPiece(g,Skin,"TopSide",FixCaptionLeft,0,MiddleWidth,FixCaptionHeight);
					DrawPiece(g,Skin,"TopRight",Right,0,-1,-1);
					if (MiddleHeight>0)
						{
							DrawPiece(g,Skin,"SideLeft",0,FixCaptionHeight,FixCaptionLeft,MiddleHeight);
							DrawPiece(g,Skin,"Center",FixCaptionLeft,FixCaptionHeight,MiddleWidth,MiddleHeight);
							DrawPiece(g,Skin,"SideRight",Right,FixCaptionHeight,FixCaptionRight,MiddleHeight);
						}
					DrawPiece(g,Skin,"BottomLeft",0,Bottom,-1,-1);
					DrawPiece(g,Skin,"BottomSide",FixCaptionLeft,Bottom,MiddleWidth,FixBottomHeight);
					DrawPiece(g,Skin,"BottomRight",Right,Bottom,-1,-1);
				}
			return bmp;
		}


		// A width of -1 draws the piece at its own size.
		private void DrawPiece(Graphics g, ResourceManager Skin, string Name, int X, int Y, int W, int H)
		{
			using (Bitmap Piece=(Bitmap)Skin.GetObject(Name))
				{
					if (W<0)
						{
							W=Piece.Width;
							H=Piece.Height;
						}
					if (W>0 && H>0) g.DrawImage(Piece,new Rectangle(X,Y,W,H));
				}
		}


		// Gives the control the region of the bitmap's non-transparent pixels, one rectangle per
		// horizontal run.
		public void CreateFormRegion(Control Ctrl, Bitmap bmp)
		{
			int Width=bmp.Width;
			int Height=bmp.Height;
			BitmapData Data=bmp.LockBits(new Rectangle(0,0,Width,Height),ImageLockMode.ReadOnly,PixelFormat.Format32bppArgb);
			int[] Row=new int[Width];
			IntPtr hRegion=Win32.Api.CreateRectRgn(0,0,0,0);

			for (int y=0;y<Height;y++)
				{
					Marshal.Copy(new IntPtr(Data.Scan0.ToInt64()+(long)y*Data.Stride),Row,0,Width);
					int x=0;
					while (x<Width)
						{
							while (x<Width && (Row[x]>>24)==0) x++;
							int Start=x;
							while (x<Width && (Row[x]>>24)!=0) x++;
							if (x>Start)
								{
									IntPtr hRun=Win32.Api.CreateRectRgn(Start,y,x,y+1);
									Win32.Api.CombineRgn(hRegion,hRegion,hRun,RGN_OR);
									Win32.Api.DeleteObject(hRun);
								}
						}
				}
			bmp.UnlockBits(Data);

			Win32.Api.SetWindowRgn(Ctrl.Handle,hRegion,true);
		}


		// Called on WM_SIZE: once a first region exists, a new size redraws the background and
		// cuts the region again.
		public void BuildRegion(IntPtr hWnd)
		{
			Win32.Api.RECT rect=new Win32.Api.RECT();
			Win32.Api.GetWindowRect(hWnd,ref rect);
			int Width=rect.right-rect.left;
			int Height=rect.bottom-rect.top;

			if (LastRgnWidth>0 && (Width!=LastRgnWidth || Height!=LastRgnHeight))
				{
					Form Frm=(Form)Control.FromHandle(hWnd);
					Frm.BackgroundImage=DrawBackGround(Width,Height);
					CreateFormRegion(Frm,(Bitmap)Frm.BackgroundImage);
					LastRgnWidth=Width;
					LastRgnHeight=Height;
				}
		}
	}
}
