using System;
using System.Windows.Forms;

namespace VISTA_Skin
{
	// The caption text. Hits go through it to the form beneath, so pressing on it drags the
	// window and a double-click on it reaches the form as WM_NCLBUTTONDBLCLK.
	public class SkinCaption : System.Windows.Forms.Button
	{
		private const int WM_NCHITTEST=0x0084;
		private const int HTTRANSPARENT=-1;

		// The form moves the focus here so that no focus look shows.
		protected override bool ShowFocusCues
		{
			get { return false; }
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg==WM_NCHITTEST)
				{
					m.Result=(IntPtr)HTTRANSPARENT;
					return;
				}
			base.WndProc(ref m);
		}
	}
}
