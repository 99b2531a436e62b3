using System;
using System.Drawing;
using System.Windows.Forms;

namespace VISTA_Skin
{
	// A button drawn by its skin bitmap, whose transparent pixels are cut out of it.
	public class SkinButton : System.Windows.Forms.Button
	{
		// Name of the button's skin bitmap
		public string Resource { get; set; }

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			SkinEngine.SK.CreateFormRegion(this,(Bitmap)BackgroundImage);
		}
	}
}
