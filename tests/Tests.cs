/*
 * Drives the real MAIN_Form as a console test run: Main shows it, then hands each named check to
 * Run, which counts a false result or a thrown exception as a failure. Checks click buttons by
 * name, send mouse messages, or raise protected form methods, then read back bounds, visibility
 * and SkinEngine.SK. They share one live form in order, so each relies on the one before leaving
 * it undocked, restored and opaque. Closing comes last because it disposes the form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace VISTA_Skin.Tests
{
	// Runs the window's jobs through the real MAIN_Form, shown as Program shows it.
	static class Tests
	{
		static int Passed, Failed;
		static MAIN_Form Main_Form;
		static SkinEngine SK=SkinEngine.SK;

		static void Run(string Name, Func<bool> Test)
		{
			bool Ok=false;
			try { Ok=Test(); }
			catch (Exception e) { Console.WriteLine(e); }
			if (Ok) Passed++; else Failed++;
			Console.WriteLine((Ok ? "ok      " : "FAILED  ")+Name);
		}

		/// <summary>
		/// Runs the message loop for about 100 ms in ten rounds, so queued messages and timer ticks
		/// are handled before a check reads the form.
		/// </summary>
		static void Pump()
		{
			for (int i=0;i<10;i++) { Application.DoEvents(); Thread.Sleep(10); }
		}

		/// <summary>
		/// Controls.Find returns an empty array when no control has that name, so [0] throws, and
		/// Run counts that as a failure.
		/// </summary>
		static Control Find(string Name)
		{
			return Main_Form.Controls.Find(Name,true)[0];
		}

		static void Click(string Name)
		{
			((Button)Find(Name)).PerformClick();
			Pump();
		}

		/// <summary>
		/// Packs the point as Windows does, Y in the high word and X in the low: X=100, Y=80 gives
		/// 0x00500064.
		/// </summary>
		static void Send(int Msg, int X, int Y)
		{
			Win32.Api.SendMessage(Main_Form.Handle,Msg,IntPtr.Zero,(IntPtr)((Y<<16) | X));
			Pump();
		}

		/// <summary>
		/// Reflection invokes the method virtually, so MAIN_Form's overrides run as they would on
		/// real activation.
		/// </summary>
		static void Raise(string Method)
		{
			typeof(Form).GetMethod(Method,BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main_Form,new object[] {EventArgs.Empty});
		}

		static bool HasRegion(IntPtr hWnd)
		{
			return Win32.Api.GetWindowRgn(hWnd,Win32.Api.CreateRectRgn(0,0,0,0));
		}

		[STAThread]
		static int Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Main_Form=new MAIN_Form();
			Main_Form.Show();
			Pump();

			Run("start: the skin, the region and the caption", () =>
				Main_Form.BackgroundImage.Size==Main_Form.Size && HasRegion(Main_Form.Handle)
				&& Find("CAPTION_Label").Text==Main_Form.Text
				&& SK.FixCaptionLeft==43 && SK.FixCaptionHeight==70 && SK.FixCaptionRight==115 && SK.FixBottomHeight==12 && SK.DockMin==82);

			Run("about box", () =>
				{
					string Seen=null;
					Form Box=null;
					// Click does not return while the modal box is open. The timer ticks inside
					// the box's own message loop, record Modal, title and message, then press the
					// accept button to close the box.
					System.Windows.Forms.Timer Watch=new System.Windows.Forms.Timer();
					Watch.Interval=100;
					Watch.Tick+=delegate
						{
							foreach (Form Open in Application.OpenForms) if (Open is MsgBox_About) Box=Open;
							if (Box==null) return;
							Watch.Stop();
							Seen=Box.Modal+"|"+Box.Text+"|"+Box.Controls.Find("MESSAGE_Label",true)[0].Text;
							((Button)Box.AcceptButton).PerformClick();
						};
					Watch.Start();
					Click("BTN_About");
					return Seen=="True|"+Main_Form.Text+"|Skin design Jean Dupont\n\nwww.skins.example" && Box.IsDisposed;
				});

			Run("the About button has its own region", () => HasRegion(Find("BTN_About").Handle));

			Run("dock in and out", () =>
				{
					int Was=Main_Form.Height;
					// Docking folds the window to DockMin, 82 pixels, with the background redrawn
					// at that height; docking out must give back the exact earlier height.
					Click("BTN_DockIn");
					bool In=Main_Form.Height==82 && SK.IsDocked && Find("BTN_DockOut").Visible && Main_Form.BackgroundImage.Height==82;
					Click("BTN_DockOut");
					return In && Main_Form.Height==Was && !SK.IsDocked && Find("BTN_DockIn").Visible;
				});

			Run("maximize and restore", () =>
				{
					Rectangle Was=Main_Form.Bounds;
					Rectangle Area=SystemInformation.WorkingArea;
					// The bounds are read before the window manager, which keeps windows off its
					// margins, has its say.
					((Button)Find("BTN_Maximize")).PerformClick();
					Rectangle Asked=Main_Form.Bounds;
					Pump();
					// A work area that does not start at the origin keeps a form left at 0,0 from
					// matching it by chance.
					bool Max=Area.Location!=Point.Empty && Asked==Area && Main_Form.Bounds==Area && SK.IsMaximized && Main_Form.BackgroundImage.Size==Area.Size
						&& Find("BTN_Restore").Visible && !Find("BTN_Maximize").Visible && !Find("BTN_DockIn").Visible && !Find("BTN_DockOut").Visible;
					Click("BTN_Restore");
					return Max && Main_Form.Bounds==Was && !SK.IsMaximized && Find("BTN_DockIn").Visible && Find("BTN_Maximize").Visible;
				});

			Run("restore of a folded window keeps it folded", () =>
				{
					Click("BTN_DockIn");
					Click("BTN_Maximize");
					Click("BTN_Restore");
					bool Folded=Main_Form.Height==82 && Find("BTN_DockOut").Visible && !Find("BTN_DockIn").Visible && !Find("CLIENT_Panel").Visible;
					Click("BTN_DockOut");
					return Folded;
				});

			Run("caption double-click maximizes and restores", () =>
				{
					// 0x00A3 is WM_NCLBUTTONDBLCLK, the message a double-click on the caption
					// reaches the form as.
					Send(0x00A3,0,0);
					bool Max=SK.IsMaximized && Main_Form.Top==SystemInformation.WorkingArea.Top;
					Send(0x00A3,0,0);
					return Max && !SK.IsMaximized && Main_Form.Top!=SystemInformation.WorkingArea.Top;
				});

			Run("client double-click restores only inside the caption band", () =>
				{
					Send(0x00A3,0,0);
					// 0x0203 is WM_LBUTTONDBLCLK. With FixCaptionHeight 70, y=80 lies below the
					// caption band and must leave the window maximized, while y=60 lies inside it
					// and must restore.
					Send(0x0203,100,SK.FixCaptionHeight+10);
					bool Below=SK.IsMaximized;
					Send(0x0203,100,SK.FixCaptionHeight-10);
					return Below && !SK.IsMaximized;
				});

			Run("transparency and the background layer", () =>
				{
					// The layer behind a transparent form must match its bounds. Its region must
					// include the client panel's centre but not the point 200,40.
					Control Layer=Control.FromHandle(MAIN_Form.hBackGround);
					Control Client=Find("CLIENT_Panel");
					Click("BTN_Transparent");
					// 204 is 80 percent of 255, so Opacity is expected to be exactly 0.8.
					bool On=SK.Alpha==204 && Main_Form.Opacity==204/255.0 && !MAIN_Form.IsOpaque && Find("BTN_Opaque").Visible
						&& Layer.Bounds==Main_Form.Bounds && Layer.Region.IsVisible(Client.Left+Client.Width/2,Client.Top+Client.Height/2) && !Layer.Region.IsVisible(200,40);
					Main_Form.Location=new Point(Main_Form.Left+30,Main_Form.Top+20);
					Pump();
					bool Follows=Layer.Bounds==Main_Form.Bounds;
					Click("BTN_Opaque");
					return On && Follows && SK.Alpha==255 && Main_Form.Opacity==1 && MAIN_Form.IsOpaque;
				});

			Run("maximize while transparent is opaque, restore brings the alpha back", () =>
				{
					Control Layer=Control.FromHandle(MAIN_Form.hBackGround);
					Click("BTN_Transparent");
					Click("BTN_Maximize");
					bool Max=Main_Form.Opacity==1;
					Click("BTN_Restore");
					bool Back=Main_Form.Opacity==204/255.0 && Layer.Bounds==Main_Form.Bounds;
					Click("BTN_Opaque");
					return Max && Back;
				});

			Run("activation lights the LED and the caption", () =>
				{
					Control Caption=Find("CAPTION_Label");
					Raise("OnDeactivate");
					bool Off=Find("LED_Off").Visible && !Find("LED_On").Visible && Caption.ForeColor==SK.ColorCaptionDisabled;
					Raise("OnActivated");
					return Off && Find("LED_On").Visible && !Find("LED_Off").Visible && Caption.ForeColor==SK.ColorCaptionEnabled;
				});

			Run("signature link opens the address", () =>
				{
					string Log=Path.GetTempFileName();
					Environment.SetEnvironmentVariable("BROWSER_LOG",Log);
					Click("BTN_Url");
					// After the click, the file named by BROWSER_LOG should receive the opened
					// address. The loop waits up to 5 s (50 × 100 ms) while the file is still
					// empty, as GetTempFileName leaves it.
					for (int i=0;i<50 && File.ReadAllText(Log)=="";i++) Thread.Sleep(100);
					return File.ReadAllText(Log).Trim()=="www.skins.example";
				});

			Run("background drawn from the nine pieces, and folded", () =>
				{
					ResourceManager Skin=new ResourceManager("VISTA_Skin.Properties.Resources",typeof(MAIN_Form).Assembly);
					string[] Pieces={"TopLeft","TopSide","TopRight","SideLeft","Center","SideRight","BottomLeft","BottomSide","BottomRight"};
					// Piece edges for 600×450: columns 0, 43, 600−115=485 and 600; rows 0, 70,
					// 450−12=438 and 450. Piece i fills column i%3 and row i/3. Both corners of
					// its block must equal that piece's own pixel at 0,0.
					int[] Columns={0,43,485,600};
					int[] Rows={0,70,438,450};
					Bitmap Bmp=SK.DrawBackGround(600,450);
					for (int i=0;i<9;i++)
						{
							Color Piece=((Bitmap)Skin.GetObject(Pieces[i])).GetPixel(0,0);
							int Left=Columns[i%3], Top=Rows[i/3], Right=Columns[i%3+1]-1, Bottom=Rows[i/3+1]-1;
							if (Bmp.GetPixel(Left,Top)!=Piece || Bmp.GetPixel(Right,Bottom)!=Piece) return false;
						}
					// At height 82 the middle band is 82−70−12=0, so the side and centre pieces
					// are skipped. Row 69 still comes from the top pieces, and row 70 from the
					// bottom ones, compared with the last row of the full drawing.
					Bitmap Folded=SK.DrawBackGround(600,82);
					return Folded.GetPixel(300,69)==Bmp.GetPixel(300,69) && Folded.GetPixel(300,70)==Bmp.GetPixel(300,449);
				});

			Run("region cut from the opaque pixels", () =>
				{
					// SourceCopy writes a transparent 15×10 hole at x 10–24, y 10–19 instead of
					// blending it away. Those rows split into runs 0–9 and 25–39, so 9,15 and
					// 25,15 are inside and 24,19 is outside.
					Bitmap Bmp=new Bitmap(40,30);
					using (Graphics g=Graphics.FromImage(Bmp))
						{
							g.Clear(Color.Red);
							g.CompositingMode=System.Drawing.Drawing2D.CompositingMode.SourceCopy;
							g.FillRectangle(Brushes.Transparent,10,10,15,10);
						}
					using (Panel Target=new Panel())
						{
							SK.CreateFormRegion(Target,Bmp);
							Region Rgn=Target.Region;
							return Rgn.IsVisible(0,0) && Rgn.IsVisible(9,15) && Rgn.IsVisible(25,15) && Rgn.IsVisible(39,29)
								&& !Rgn.IsVisible(10,10) && !Rgn.IsVisible(24,19) && !Rgn.IsVisible(40,15);
						}
				});

			Run("region rebuilt when the window is resized", () =>
				{
					Size Was=Main_Form.Size;
					// The new size reaches BuildRegion through WM_SIZE, which redraws the
					// background and records 500×400; restoring the size must record it again.
					Main_Form.Size=new Size(500,400);
					Pump();
					bool Ok=Main_Form.BackgroundImage.Size==Main_Form.Size && SK.LastRgnWidth==500 && SK.LastRgnHeight==400;
					Main_Form.Size=Was;
					Pump();
					return Ok && SK.LastRgnWidth==Was.Width;
				});

			Run("minimize", () =>
				{
					Click("BTN_Iconize");
					return Main_Form.WindowState==FormWindowState.Minimized;
				});

			Run("close", () =>
				{
					Click("BTN_Close");
					return Main_Form.IsDisposed;
				});

			Console.WriteLine("{0} passed, {1} failed",Passed,Failed);
			return Failed==0 ? 0 : 1;
		}
	}
}
