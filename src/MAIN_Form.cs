/*
 * Runs a borderless window that draws its own frame from bitmap resources, clips itself to a
 * region built by SkinEngine.SK, and handles moving, resizing, maximizing, docking and
 * translucency itself. FORM_Load reads the frame sizes from the corner bitmaps into SkinEngine.SK,
 * builds the background image and window region, and on some systems creates a second borderless
 * layered form whose handle is kept in hBackGround. ResizeMoveHiddenWindows keeps that background
 * window matched to the main window's bounds, region and z-order; it runs on move, on resize, at
 * load and when translucency is switched on. WndProc rewrites hit testing so the bare skin acts as
 * caption and resize borders, and the caption buttons swap visibility to switch the maximize, dock
 * and opacity states held in SkinEngine.SK.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VISTA_Skin
{
	public class MAIN_Form : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox TopRight;
		private System.Windows.Forms.PictureBox BottomRight;
		private System.Windows.Forms.PictureBox TopLeft;
		private System.Windows.Forms.PictureBox BottomLeft;
		private System.Windows.Forms.PictureBox SideLeft;
		private System.Windows.Forms.PictureBox Center;
		private System.Windows.Forms.PictureBox SideBottom;
		private System.Windows.Forms.PictureBox SideRight;
		private System.Windows.Forms.PictureBox SideTop;
		private System.Windows.Forms.ToolTip FORM_Tooltip;
		private System.Windows.Forms.Panel CLIENT_Panel;
		private System.Windows.Forms.PictureBox LED_On;
		private System.Windows.Forms.PictureBox LED_Off;
		private System.Windows.Forms.PictureBox PICTURE_Wizard;
		private System.Windows.Forms.Panel Skin_STATUS_Dark;
		private System.Windows.Forms.Label STATUS_Label;
		private System.Windows.Forms.Button BTN_Url;
		private SkinButton BTN_About;
		private SkinButton BTN_Opaque;
		private SkinButton BTN_Transparent;
		private SkinCaption CAPTION_Label;
		private SkinButton BTN_DockOut;
		private SkinButton BTN_DockIn;
		private SkinButton BTN_Close;
		private SkinButton BTN_Restore;
		private SkinButton BTN_Maximize;
		private SkinButton BTN_Iconize;
		/// <summary>
		/// Static flag set to false by the Transparent button and back to true by the Opaque
		/// button.
		/// </summary>
		public static bool IsOpaque=true;

		/// <summary>
		/// Set in the constructor and used as the target window of every Win32 call on the main
		/// form.
		/// </summary>
		public static IntPtr hFORM_Main=IntPtr.Zero;
		public static IntPtr hBACK_BtnSys=IntPtr.Zero;
		/// <summary>
		/// Handle of the background form created in FORM_Load; it stays IntPtr.Zero when that form
		/// is not created, which is why each use first checks Win32.Api.IsWindow.
		/// </summary>
		public static IntPtr hBackGround=IntPtr.Zero;

		//Used to store the Windows state before the form goes full screen
		private int WasX;
		private int WasY;
		private int WasWidth;
		private int WasHeight;

		/// <summary>
		/// Win32 message and hit-test codes matched in WndProc.
		/// </summary>
		private const int WM_SIZE=5;
		private const int WM_ERASEBKGND=20;
		private const int WM_ACTIVATEAPP=28;
		private const int WM_NCHITTEST=132;
		private const int WM_NCLBUTTONDBLCLK=163;
		private const int WM_LBUTTONDBLCLK=515;

		private const int HTCLIENT=1;
		private const int HTCAPTION=2;
		private const int HTLEFT=10;
		private const int HTRIGHT=11;
		private const int HTTOP=12;
		private const int HTTOPLEFT=13;
		private const int HTTOPRIGHT=14;
		private const int HTBOTTOM=15;
		private const int HTBOTTOMLEFT=16;
		private const int HTBOTTOMRIGHT=17;

		/// <summary>
		/// CombineRgn modes: AND keeps only the overlap of two regions, OR keeps their union.
		/// </summary>
		private const int RGN_AND=1;
		private const int RGN_OR=2;

		private const int GW_HWNDNEXT=2;

		/// <summary>
		/// SetWindowPos flags, combined below so that a call changes only z-order and does not
		/// move, size or activate the window.
		/// </summary>
		private const uint SWP_NOSIZE=0x0001;
		private const uint SWP_NOMOVE=0x0002;
		private const uint SWP_NOREDRAW=0x0008;
		private const uint SWP_NOACTIVATE=0x0010;
		private const uint SWP_NOOWNERZORDER=0x0200;
		private const uint SWP_NOSENDCHANGING=0x0400;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MAIN_Form));
			this.FORM_Tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.BTN_Url = new System.Windows.Forms.Button();
			this.CLIENT_Panel = new System.Windows.Forms.Panel();
			this.Skin_STATUS_Dark = new System.Windows.Forms.Panel();
			this.STATUS_Label = new System.Windows.Forms.Label();
			this.PICTURE_Wizard = new System.Windows.Forms.PictureBox();
			this.LED_On = new System.Windows.Forms.PictureBox();
			this.TopLeft = new System.Windows.Forms.PictureBox();
			this.SideTop = new System.Windows.Forms.PictureBox();
			this.Center = new System.Windows.Forms.PictureBox();
			this.SideRight = new System.Windows.Forms.PictureBox();
			this.BottomRight = new System.Windows.Forms.PictureBox();
			this.SideBottom = new System.Windows.Forms.PictureBox();
			this.BottomLeft = new System.Windows.Forms.PictureBox();
			this.SideLeft = new System.Windows.Forms.PictureBox();
			this.LED_Off = new System.Windows.Forms.PictureBox();
			this.TopRight = new System.Windows.Forms.PictureBox();
			this.BTN_Iconize = new VISTA_Skin.SkinButton();
			this.BTN_Maximize = new VISTA_Skin.SkinButton();
			this.BTN_Close = new VISTA_Skin.SkinButton();
			this.BTN_DockIn = new VISTA_Skin.SkinButton();
			this.BTN_DockOut = new VISTA_Skin.SkinButton();
			this.CAPTION_Label = new VISTA_Skin.SkinCaption();
			this.BTN_About = new VISTA_Skin.SkinButton();
			this.BTN_Transparent = new VISTA_Skin.SkinButton();
			this.BTN_Opaque = new VISTA_Skin.SkinButton();
			this.BTN_Restore = new VISTA_Skin.SkinButton();
			this.CLIENT_Panel.SuspendLayout();
			this.Skin_STATUS_Dark.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PICTURE_Wizard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LED_On)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SideTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Center)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SideRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SideBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SideLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LED_Off)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRight)).BeginInit();
			this.SuspendLayout();
			// 
			// FORM_Tooltip
			// 
			this.FORM_Tooltip.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(199)), ((System.Byte)(209)));
			this.FORM_Tooltip.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(102)), ((System.Byte)(128)));
			// 
			// BTN_Url
			// 
			this.BTN_Url.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BTN_Url.BackColor = System.Drawing.Color.Transparent;
			this.BTN_Url.BackgroundImage = VISTA_Skin.Properties.Resources.Signature;
			this.BTN_Url.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.BTN_Url.Cursor = System.Windows.Forms.Cursors.Hand;
			this.BTN_Url.FlatAppearance.BorderSize = 0;
			this.BTN_Url.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Url.Location = new System.Drawing.Point(365, 326);
			this.BTN_Url.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Url.Name = "BTN_Url";
			this.BTN_Url.Size = new System.Drawing.Size(54, 5);
			this.BTN_Url.TabIndex = 25;
			this.FORM_Tooltip.SetToolTip(this.BTN_Url, "Skin design Jean Dupont - contact@skins.example");
			this.BTN_Url.UseVisualStyleBackColor = false;
			this.BTN_Url.Click += new System.EventHandler(this.BTN_Url_Click);
			// 
			// CLIENT_Panel
			// 
			this.CLIENT_Panel.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
			this.CLIENT_Panel.BackColor = System.Drawing.Color.Transparent;
			this.CLIENT_Panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.CLIENT_Panel.Controls.Add(this.BTN_Transparent);
			this.CLIENT_Panel.Controls.Add(this.BTN_Opaque);
			this.CLIENT_Panel.Controls.Add(this.Skin_STATUS_Dark);
			this.CLIENT_Panel.Controls.Add(this.PICTURE_Wizard);
			this.CLIENT_Panel.Location = new System.Drawing.Point(11, 71);
			this.CLIENT_Panel.Margin = new System.Windows.Forms.Padding(0);
			this.CLIENT_Panel.Name = "CLIENT_Panel";
			this.CLIENT_Panel.Size = new System.Drawing.Size(420, 251);
			this.CLIENT_Panel.TabIndex = 20;
			// 
			// Skin_STATUS_Dark
			// 
			this.Skin_STATUS_Dark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Skin_STATUS_Dark.BackColor = System.Drawing.Color.Transparent;
			this.Skin_STATUS_Dark.BackgroundImage = VISTA_Skin.Properties.Resources.STATUS_Dark;
			this.Skin_STATUS_Dark.Controls.Add(this.STATUS_Label);
			this.Skin_STATUS_Dark.Location = new System.Drawing.Point(0, 228);
			this.Skin_STATUS_Dark.Margin = new System.Windows.Forms.Padding(0);
			this.Skin_STATUS_Dark.Name = "Skin_STATUS_Dark";
			this.Skin_STATUS_Dark.Size = new System.Drawing.Size(422, 23);
			this.Skin_STATUS_Dark.TabIndex = 25;
			// 
			// STATUS_Label
			// 
			this.STATUS_Label.AutoSize = true;
			this.STATUS_Label.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.STATUS_Label.Location = new System.Drawing.Point(3, 5);
			this.STATUS_Label.Name = "STATUS_Label";
			this.STATUS_Label.Size = new System.Drawing.Size(0, 13);
			this.STATUS_Label.TabIndex = 0;
			// 
			// PICTURE_Wizard
			// 
			this.PICTURE_Wizard.BackColor = System.Drawing.Color.Transparent;
			this.PICTURE_Wizard.BackgroundImage = VISTA_Skin.Properties.Resources.Wizard;
			this.PICTURE_Wizard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.PICTURE_Wizard.Location = new System.Drawing.Point(5, -1);
			this.PICTURE_Wizard.Name = "PICTURE_Wizard";
			this.PICTURE_Wizard.Size = new System.Drawing.Size(128, 128);
			this.PICTURE_Wizard.TabIndex = 24;
			this.PICTURE_Wizard.TabStop = false;
			// 
			// LED_On
			// 
			this.LED_On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LED_On.BackColor = System.Drawing.Color.Transparent;
			this.LED_On.BackgroundImage = VISTA_Skin.Properties.Resources.LED_On;
			this.LED_On.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.LED_On.Location = new System.Drawing.Point(390, 22);
			this.LED_On.Margin = new System.Windows.Forms.Padding(0);
			this.LED_On.Name = "LED_On";
			this.LED_On.Size = new System.Drawing.Size(42, 5);
			this.LED_On.TabIndex = 21;
			this.LED_On.TabStop = false;
			// 
			// TopLeft
			// 
			this.TopLeft.BackColor = System.Drawing.Color.Transparent;
			this.TopLeft.BackgroundImage = VISTA_Skin.Properties.Resources.TopLeft;
			this.TopLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.TopLeft.Enabled = false;
			this.TopLeft.Location = new System.Drawing.Point(0, 0);
			this.TopLeft.Margin = new System.Windows.Forms.Padding(0);
			this.TopLeft.Name = "TopLeft";
			this.TopLeft.Size = new System.Drawing.Size(43, 70);
			this.TopLeft.TabIndex = 5;
			this.TopLeft.TabStop = false;
			this.TopLeft.Visible = false;
			// 
			// SideTop
			// 
			this.SideTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SideTop.BackColor = System.Drawing.Color.Transparent;
			this.SideTop.BackgroundImage = VISTA_Skin.Properties.Resources.TopSide;
			this.SideTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.SideTop.Enabled = false;
			this.SideTop.Location = new System.Drawing.Point(43, 0);
			this.SideTop.Margin = new System.Windows.Forms.Padding(0);
			this.SideTop.Name = "SideTop";
			this.SideTop.Size = new System.Drawing.Size(284, 70);
			this.SideTop.TabIndex = 11;
			this.SideTop.TabStop = false;
			this.SideTop.Visible = false;
			// 
			// Center
			// 
			this.Center.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Center.BackColor = System.Drawing.Color.Transparent;
			this.Center.BackgroundImage = VISTA_Skin.Properties.Resources.Center;
			this.Center.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Center.Enabled = false;
			this.Center.Location = new System.Drawing.Point(43, 70);
			this.Center.Margin = new System.Windows.Forms.Padding(0);
			this.Center.Name = "Center";
			this.Center.Size = new System.Drawing.Size(284, 251);
			this.Center.TabIndex = 8;
			this.Center.TabStop = false;
			this.Center.Visible = false;
			// 
			// SideRight
			// 
			this.SideRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SideRight.BackColor = System.Drawing.Color.Transparent;
			this.SideRight.BackgroundImage = VISTA_Skin.Properties.Resources.SideRight;
			this.SideRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.SideRight.Enabled = false;
			this.SideRight.Location = new System.Drawing.Point(327, 70);
			this.SideRight.Margin = new System.Windows.Forms.Padding(0);
			this.SideRight.Name = "SideRight";
			this.SideRight.Size = new System.Drawing.Size(115, 251);
			this.SideRight.TabIndex = 10;
			this.SideRight.TabStop = false;
			this.SideRight.Visible = false;
			// 
			// BottomRight
			// 
			this.BottomRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BottomRight.BackColor = System.Drawing.Color.Transparent;
			this.BottomRight.BackgroundImage = VISTA_Skin.Properties.Resources.BottomRight;
			this.BottomRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.BottomRight.Enabled = false;
			this.BottomRight.Location = new System.Drawing.Point(327, 321);
			this.BottomRight.Margin = new System.Windows.Forms.Padding(0);
			this.BottomRight.Name = "BottomRight";
			this.BottomRight.Size = new System.Drawing.Size(115, 12);
			this.BottomRight.TabIndex = 4;
			this.BottomRight.TabStop = false;
			this.BottomRight.Visible = false;
			// 
			// SideBottom
			// 
			this.SideBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SideBottom.BackColor = System.Drawing.Color.Transparent;
			this.SideBottom.BackgroundImage = VISTA_Skin.Properties.Resources.BottomSide;
			this.SideBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.SideBottom.Enabled = false;
			this.SideBottom.Location = new System.Drawing.Point(43, 321);
			this.SideBottom.Margin = new System.Windows.Forms.Padding(0);
			this.SideBottom.Name = "SideBottom";
			this.SideBottom.Size = new System.Drawing.Size(284, 12);
			this.SideBottom.TabIndex = 9;
			this.SideBottom.TabStop = false;
			this.SideBottom.Visible = false;
			// 
			// BottomLeft
			// 
			this.BottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BottomLeft.BackColor = System.Drawing.Color.Transparent;
			this.BottomLeft.BackgroundImage = VISTA_Skin.Properties.Resources.BottomLeft;
			this.BottomLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.BottomLeft.Enabled = false;
			this.BottomLeft.Location = new System.Drawing.Point(0, 321);
			this.BottomLeft.Margin = new System.Windows.Forms.Padding(0);
			this.BottomLeft.Name = "BottomLeft";
			this.BottomLeft.Size = new System.Drawing.Size(43, 12);
			this.BottomLeft.TabIndex = 6;
			this.BottomLeft.TabStop = false;
			this.BottomLeft.Visible = false;
			// 
			// SideLeft
			// 
			this.SideLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.SideLeft.BackColor = System.Drawing.Color.Transparent;
			this.SideLeft.BackgroundImage = VISTA_Skin.Properties.Resources.SideLeft;
			this.SideLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.SideLeft.Enabled = false;
			this.SideLeft.Location = new System.Drawing.Point(0, 70);
			this.SideLeft.Margin = new System.Windows.Forms.Padding(0);
			this.SideLeft.Name = "SideLeft";
			this.SideLeft.Size = new System.Drawing.Size(43, 251);
			this.SideLeft.TabIndex = 7;
			this.SideLeft.TabStop = false;
			this.SideLeft.Visible = false;
			// 
			// LED_Off
			// 
			this.LED_Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LED_Off.BackColor = System.Drawing.Color.Transparent;
			this.LED_Off.BackgroundImage = VISTA_Skin.Properties.Resources.LED_Off;
			this.LED_Off.Location = new System.Drawing.Point(390, 22);
			this.LED_Off.Margin = new System.Windows.Forms.Padding(0);
			this.LED_Off.Name = "LED_Off";
			this.LED_Off.Size = new System.Drawing.Size(42, 5);
			this.LED_Off.TabIndex = 22;
			this.LED_Off.TabStop = false;
			// 
			// TopRight
			// 
			this.TopRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.TopRight.BackColor = System.Drawing.Color.Transparent;
			this.TopRight.BackgroundImage = VISTA_Skin.Properties.Resources.TopRight;
			this.TopRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.TopRight.Enabled = false;
			this.TopRight.Location = new System.Drawing.Point(327, 0);
			this.TopRight.Margin = new System.Windows.Forms.Padding(0);
			this.TopRight.Name = "TopRight";
			this.TopRight.Size = new System.Drawing.Size(115, 70);
			this.TopRight.TabIndex = 3;
			this.TopRight.TabStop = false;
			this.TopRight.Visible = false;
			// 
			// BTN_Iconize
			// 
			this.BTN_Iconize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BTN_Iconize.BackColor = System.Drawing.Color.Transparent;
			this.BTN_Iconize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Iconize.BackgroundImage")));
			this.BTN_Iconize.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_Iconize.FlatAppearance.BorderSize = 0;
			this.BTN_Iconize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_Iconize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_Iconize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Iconize.Location = new System.Drawing.Point(340, 0);
			this.BTN_Iconize.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Iconize.Name = "BTN_Iconize";
			this.BTN_Iconize.Resource = "BTN_Iconize";
			this.BTN_Iconize.Size = new System.Drawing.Size(26, 19);
			this.BTN_Iconize.TabIndex = 33;
			this.FORM_Tooltip.SetToolTip(this.BTN_Iconize, "Réduire");
			this.BTN_Iconize.UseVisualStyleBackColor = false;
			this.BTN_Iconize.Click += new System.EventHandler(this.BTN_Iconize_Click);
			// 
			// BTN_Maximize
			// 
			this.BTN_Maximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BTN_Maximize.BackColor = System.Drawing.Color.Transparent;
			this.BTN_Maximize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Maximize.BackgroundImage")));
			this.BTN_Maximize.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_Maximize.FlatAppearance.BorderSize = 0;
			this.BTN_Maximize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_Maximize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_Maximize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Maximize.Location = new System.Drawing.Point(366, 0);
			this.BTN_Maximize.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Maximize.Name = "BTN_Maximize";
			this.BTN_Maximize.Resource = "BTN_Maximize";
			this.BTN_Maximize.Size = new System.Drawing.Size(25, 19);
			this.BTN_Maximize.TabIndex = 32;
			this.FORM_Tooltip.SetToolTip(this.BTN_Maximize, "Agrandir");
			this.BTN_Maximize.UseVisualStyleBackColor = false;
			this.BTN_Maximize.Click += new System.EventHandler(this.BTN_Maximize_Click);
			// 
			// BTN_Close
			// 
			this.BTN_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BTN_Close.BackColor = System.Drawing.Color.Transparent;
			this.BTN_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Close.BackgroundImage")));
			this.BTN_Close.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_Close.FlatAppearance.BorderSize = 0;
			this.BTN_Close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_Close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Close.Location = new System.Drawing.Point(391, 0);
			this.BTN_Close.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Close.Name = "BTN_Close";
			this.BTN_Close.Resource = "BTN_Close";
			this.BTN_Close.Size = new System.Drawing.Size(42, 19);
			this.BTN_Close.TabIndex = 30;
			this.FORM_Tooltip.SetToolTip(this.BTN_Close, "Fermer");
			this.BTN_Close.UseVisualStyleBackColor = false;
			this.BTN_Close.Click += new System.EventHandler(this.BTN_Close_Click);
			// 
			// BTN_DockIn
			// 
			this.BTN_DockIn.BackColor = System.Drawing.Color.Transparent;
			this.BTN_DockIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_DockIn.BackgroundImage")));
			this.BTN_DockIn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_DockIn.FlatAppearance.BorderSize = 0;
			this.BTN_DockIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_DockIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_DockIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_DockIn.Location = new System.Drawing.Point(10, 0);
			this.BTN_DockIn.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_DockIn.Name = "BTN_DockIn";
			this.BTN_DockIn.Resource = "BTN_DockIn";
			this.BTN_DockIn.Size = new System.Drawing.Size(29, 22);
			this.BTN_DockIn.TabIndex = 29;
			this.FORM_Tooltip.SetToolTip(this.BTN_DockIn, "Arrimer");
			this.BTN_DockIn.UseVisualStyleBackColor = false;
			this.BTN_DockIn.Click += new System.EventHandler(this.BTN_DockIn_Click);
			// 
			// BTN_DockOut
			// 
			this.BTN_DockOut.BackColor = System.Drawing.Color.Transparent;
			this.BTN_DockOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_DockOut.BackgroundImage")));
			this.BTN_DockOut.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_DockOut.FlatAppearance.BorderSize = 0;
			this.BTN_DockOut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_DockOut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_DockOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_DockOut.Location = new System.Drawing.Point(10, 0);
			this.BTN_DockOut.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_DockOut.Name = "BTN_DockOut";
			this.BTN_DockOut.Resource = "BTN_DockOut";
			this.BTN_DockOut.Size = new System.Drawing.Size(29, 22);
			this.BTN_DockOut.TabIndex = 28;
			this.FORM_Tooltip.SetToolTip(this.BTN_DockOut, "Désarrimer");
			this.BTN_DockOut.UseVisualStyleBackColor = false;
			this.BTN_DockOut.Click += new System.EventHandler(this.BTN_DockOut_Click);
			// 
			// CAPTION_Label
			// 
			this.CAPTION_Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.CAPTION_Label.BackColor = System.Drawing.Color.Transparent;
			this.CAPTION_Label.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.CAPTION_Label.FlatAppearance.BorderSize = 0;
			this.CAPTION_Label.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.CAPTION_Label.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.CAPTION_Label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CAPTION_Label.Font = new System.Drawing.Font("Earth", 8.25F, System.Drawing.FontStyle.Bold);
			this.CAPTION_Label.ForeColor = System.Drawing.Color.White;
			this.CAPTION_Label.Location = new System.Drawing.Point(43, 30);
			this.CAPTION_Label.Margin = new System.Windows.Forms.Padding(0);
			this.CAPTION_Label.Name = "CAPTION_Label";
			this.CAPTION_Label.Size = new System.Drawing.Size(382, 24);
			this.CAPTION_Label.TabIndex = 27;
			this.CAPTION_Label.Text = "XP AERO Glass";
			this.CAPTION_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CAPTION_Label.UseVisualStyleBackColor = true;
			// 
			// BTN_About
			// 
			this.BTN_About.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.BTN_About.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_About.BackgroundImage")));
			this.BTN_About.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_About.FlatAppearance.BorderSize = 0;
			this.BTN_About.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_About.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_About.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_About.Location = new System.Drawing.Point(16, 30);
			this.BTN_About.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_About.Name = "BTN_About";
			this.BTN_About.Resource = "BTN_About";
			this.BTN_About.Size = new System.Drawing.Size(24, 24);
			this.BTN_About.TabIndex = 26;
			this.BTN_About.UseVisualStyleBackColor = true;
			this.BTN_About.Click += new System.EventHandler(this.BTN_About_Click);
			// 
			// BTN_Transparent
			// 
			this.BTN_Transparent.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.BTN_Transparent.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.BTN_Transparent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Transparent.BackgroundImage")));
			this.BTN_Transparent.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_Transparent.FlatAppearance.BorderSize = 0;
			this.BTN_Transparent.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_Transparent.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_Transparent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Transparent.Location = new System.Drawing.Point(170, 104);
			this.BTN_Transparent.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Transparent.Name = "BTN_Transparent";
			this.BTN_Transparent.Resource = "BTN_Transparent";
			this.BTN_Transparent.Size = new System.Drawing.Size(80, 23);
			this.BTN_Transparent.TabIndex = 26;
			this.BTN_Transparent.Text = "Transparent";
			this.BTN_Transparent.UseVisualStyleBackColor = true;
			this.BTN_Transparent.Click += new System.EventHandler(this.BTN_Transparent_Click);
			// 
			// BTN_Opaque
			// 
			this.BTN_Opaque.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.BTN_Opaque.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.BTN_Opaque.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Opaque.BackgroundImage")));
			this.BTN_Opaque.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_Opaque.FlatAppearance.BorderSize = 0;
			this.BTN_Opaque.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_Opaque.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_Opaque.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Opaque.Location = new System.Drawing.Point(170, 104);
			this.BTN_Opaque.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Opaque.Name = "BTN_Opaque";
			this.BTN_Opaque.Resource = "BTN_Opaque";
			this.BTN_Opaque.Size = new System.Drawing.Size(80, 23);
			this.BTN_Opaque.TabIndex = 27;
			this.BTN_Opaque.Text = "Opaque";
			this.BTN_Opaque.UseVisualStyleBackColor = true;
			this.BTN_Opaque.Click += new System.EventHandler(this.BTN_Opaque_Click);
			// 
			// BTN_Restore
			// 
			this.BTN_Restore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BTN_Restore.BackColor = System.Drawing.Color.Transparent;
			this.BTN_Restore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Restore.BackgroundImage")));
			this.BTN_Restore.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.BTN_Restore.FlatAppearance.BorderSize = 0;
			this.BTN_Restore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.BTN_Restore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.BTN_Restore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Restore.Location = new System.Drawing.Point(366, 0);
			this.BTN_Restore.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Restore.Name = "BTN_Restore";
			this.BTN_Restore.Resource = "BTN_Restore";
			this.BTN_Restore.Size = new System.Drawing.Size(25, 19);
			this.BTN_Restore.TabIndex = 31;
			this.FORM_Tooltip.SetToolTip(this.BTN_Restore, "Niveau inférieur");
			this.BTN_Restore.UseVisualStyleBackColor = false;
			this.BTN_Restore.Click += new System.EventHandler(this.BTN_Restore_Click);
			// 
			// MAIN_Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(442, 333);
			this.Controls.Add(this.BTN_Iconize);
			this.Controls.Add(this.BTN_Maximize);
			this.Controls.Add(this.BTN_Close);
			this.Controls.Add(this.BTN_DockIn);
			this.Controls.Add(this.BTN_DockOut);
			this.Controls.Add(this.CAPTION_Label);
			this.Controls.Add(this.BTN_About);
			this.Controls.Add(this.BTN_Url);
			this.Controls.Add(this.LED_On);
			this.Controls.Add(this.TopLeft);
			this.Controls.Add(this.SideTop);
			this.Controls.Add(this.CLIENT_Panel);
			this.Controls.Add(this.Center);
			this.Controls.Add(this.SideRight);
			this.Controls.Add(this.BottomRight);
			this.Controls.Add(this.SideBottom);
			this.Controls.Add(this.BottomLeft);
			this.Controls.Add(this.SideLeft);
			this.Controls.Add(this.LED_Off);
			this.Controls.Add(this.BTN_Restore);
			this.Controls.Add(this.TopRight);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MAIN_Form";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "XP AERO Glass";
			this.TransparencyKey = System.Drawing.Color.Transparent;
			this.Deactivate += new System.EventHandler(this.FOCUS_Deactivated);
			this.Activated += new System.EventHandler(this.FOCUS_Activated);
			this.Move += new System.EventHandler(this.FORM_Move);
			this.Leave += new System.EventHandler(this.FORM_Close);
			this.Load += new System.EventHandler(this.FORM_Load);
			this.CLIENT_Panel.ResumeLayout(false);
			this.Skin_STATUS_Dark.ResumeLayout(false);
			this.Skin_STATUS_Dark.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PICTURE_Wizard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LED_On)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SideTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Center)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SideRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SideBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SideLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LED_Off)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRight)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Obligatoire
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		public MAIN_Form()
		{
			// Reading Handle creates the native window before InitializeComponent runs, so
			// hFORM_Main is valid for every later Win32 call.
			hFORM_Main = this.Handle;
			InitializeComponent();
		}


		private void SETUP_parameters()
		{
			SkinEngine.SK.ColorLayerBackground=Color.FromArgb(192,192,202);
			SkinEngine.SK.ColorCaptionEnabled=Color.FromArgb(220,220,220);
			SkinEngine.SK.ColorCaptionDisabled=Color.FromArgb(164,164,192);
			SkinEngine.SK.TooltipBackColor=Color.FromArgb(192,199,209);
			SkinEngine.SK.TooltipForeColor=Color.FromArgb(8,102,128);
			// Alpha 255 makes ResizeMoveHiddenWindows move the background window off screen
			// instead of shaping it.
			SkinEngine.SK.Alpha=255;
			SkinEngine.SK.OpacityLayerBackground=248;

			STATUS_Label.ForeColor=SkinEngine.SK.ColorCaptionEnabled;
		}


		private void FORM_Load (object sender , System.EventArgs e)
		{
			SkinEngine.SK.UseNameSpace=this.GetType().Namespace;

			Bitmap TopLeft_bmp = VISTA_Skin.Properties.Resources.TopLeft;
			// Frame sizes are taken from the resource bitmaps, not from the designer PictureBoxes,
			// so changing the images changes caption height, side widths and the minimum size.
			SkinEngine.SK.FixCaptionLeft = TopLeft_bmp.Width;
			SkinEngine.SK.FixCaptionHeight = TopLeft_bmp.Height;
	
			Bitmap BottomRight_bmp = VISTA_Skin.Properties.Resources.BottomRight;
			SkinEngine.SK.FixCaptionRight = BottomRight_bmp.Width;
			SkinEngine.SK.FixBottomHeight = BottomRight_bmp.Height;

			// Docked height is the caption plus the bottom strip; for example, a 70-pixel-high top
			// bitmap and a 12-pixel-high bottom bitmap give DockMin 82.
			SkinEngine.SK.DockMin = SkinEngine.SK.FixCaptionHeight+SkinEngine.SK.FixBottomHeight;
			this.MinimumSize = new Size(SkinEngine.SK.FixCaptionLeft+SkinEngine.SK.FixCaptionRight,SkinEngine.SK.FixCaptionHeight+SkinEngine.SK.FixBottomHeight);
		
			BackgroundImage = SkinEngine.SK.DrawBackGround(Width,Height);

			Bitmap bmp=(Bitmap)BackgroundImage;
			// The window region is cut from the background bitmap just drawn at the current size.
			SkinEngine.SK.CreateFormRegion(this,bmp);

			Win32.Api.RECT rect=new Win32.Api.RECT();
			Win32.Api.GetWindowRect(hFORM_Main,ref rect);
			// Window size at the moment the region was built, kept in SkinEngine.SK.
			SkinEngine.SK.LastRgnWidth=rect.right-rect.left;
			SkinEngine.SK.LastRgnHeight=rect.bottom-rect.top;

			if (Enabled)
				{CAPTION_Label.ForeColor=SkinEngine.SK.ColorCaptionEnabled;}
			else
				{CAPTION_Label.ForeColor=SkinEngine.SK.ColorCaptionDisabled;}

			CAPTION_Label.TextAlign=ContentAlignment.MiddleLeft;
			CAPTION_Label.Text=this.Text;

			byte Def_Alpha=0;
			// Only when GetOsVersion returns more than 499 is opacity set below 255, and only then
			// is the background form created.
			if (Win32.Api.GetOsVersion()>499)
				{
					Def_Alpha=254;
					// Opacity below 1 makes the form a layered window, which the
					// SetLayeredWindowAttributes calls on hFORM_Main further down rely on.
					this.Opacity=Def_Alpha/255.0;
				}
			else
				{
					Def_Alpha=255;
					this.Opacity=Def_Alpha/255.0;
				}
			if (Def_Alpha<255)
				{
					SETUP_parameters();

					Form BackGround_Form = new Form();
					BackGround_Form.ShowInTaskbar=false;
					BackGround_Form.Visible=true;
					BackGround_Form.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
					BackGround_Form.BackColor=SkinEngine.SK.ColorLayerBackground;
					// Opacity below 1 makes the background form layered, so its alpha can be set
					// by handle on the next line.
					BackGround_Form.Opacity=0.999;
					hBackGround=BackGround_Form.Handle;
					// Flag 2 is LWA_ALPHA, so OpacityLayerBackground is applied as a uniform alpha
					// over the whole background form.
					Win32.Api.SetLayeredWindowAttributes(hBackGround,0,SkinEngine.SK.OpacityLayerBackground,2);

					ResizeMoveHiddenWindows();
					Win32.Api.UseDropShadow(hFORM_Main);
				}
		}


		private void FORM_Close (object sender , System.EventArgs e)
		{
			Dispose();
		}


		// Special Hidden Windows resizing
		//-----------------------------------
		private void ResizeMoveHiddenWindows()
			{
				if (Win32.Api.IsWindow(hBackGround))
					{
						// While the form is opaque, the background window keeps the main window's
						// size but is moved to a far negative position.
						if (SkinEngine.SK.Alpha>=254)
							{
								Win32.Api.RECT rect=new Win32.Api.RECT();
								Win32.Api.GetWindowRect(hFORM_Main,ref rect);
								Win32.Api.MoveWindow(hBackGround , -9990 , -9990 , rect.right-rect.left , rect.bottom-rect.top , false);
							}
						else
							{
								// An empty region is created as a destination for GetWindowRgn,
								// which copies the main window's current region into it.
								IntPtr hFORM_Region=Win32.Api.CreateRectRgn(0,0,0,0);
								if (hFORM_Region!=IntPtr.Zero)
									{
										if (Win32.Api.GetWindowRgn(hFORM_Main,hFORM_Region)==true)
											{
												IntPtr hBACK_Region=Win32.Api.CreateRectRgn(0,0,CLIENT_Panel.Width,CLIENT_Panel.Height);
												Win32.Api.OffsetRgn(hBACK_Region,CLIENT_Panel.Location.X,CLIENT_Panel.Location.Y);
												// The background shape is the main region clipped to
												// the client panel rectangle, in window coordinates.
												Win32.Api.CombineRgn(hFORM_Region,hFORM_Region,hBACK_Region,RGN_AND);
												Win32.Api.DeleteObject(hBACK_Region);

												// Adds one strip covering the minimize, maximize and
												// close buttons, placed from the minimize button's
												// left edge at the top of the window.
												hBACK_Region=Win32.Api.CreateRectRgn(0,0,BTN_Iconize.Width+BTN_Maximize.Width+BTN_Close.Width,BTN_Iconize.Height);
												Win32.Api.OffsetRgn(hBACK_Region,BTN_Iconize.Location.X,0);
												Win32.Api.CombineRgn(hFORM_Region,hFORM_Region,hBACK_Region,RGN_OR);
												Win32.Api.DeleteObject(hBACK_Region);
		
												if (Win32.Api.IsWindow(BTN_DockIn.Handle))
													{
														// The dock button area is trimmed by 3 pixels in
														// width and 2 in height and shifted 1 pixel right.
														hBACK_Region=Win32.Api.CreateRectRgn(0,0,BTN_DockIn.Width-3,BTN_DockIn.Height-2);
														Win32.Api.OffsetRgn(hBACK_Region,BTN_DockIn.Location.X+1,0);
														Win32.Api.CombineRgn(hFORM_Region,hFORM_Region,hBACK_Region,RGN_OR);
														Win32.Api.DeleteObject(hBACK_Region);
													}

												if (Win32.Api.IsWindow(BTN_About.Handle))
													{
														hBACK_Region=Win32.Api.CreateRectRgn(0,0,0,0);
														// The About button's own window region is used, so
														// this step adds nothing when that button has no
														// region.
														if (Win32.Api.GetWindowRgn(BTN_About.Handle,hBACK_Region)==true)
															{
																Win32.Api.OffsetRgn(hBACK_Region,BTN_About.Location.X,BTN_About.Location.Y);
																Win32.Api.CombineRgn(hFORM_Region,hFORM_Region,hBACK_Region,RGN_OR);
															}
														Win32.Api.DeleteObject(hBACK_Region);
													}

												// SetWindowRgn passes ownership of the region to the
												// system, so hFORM_Region is not deleted afterwards.
												Win32.Api.SetWindowRgn(hBackGround,hFORM_Region,false);
											}
									}

								Win32.Api.RECT rect=new Win32.Api.RECT();
								uint flags=SWP_NOMOVE|SWP_NOSIZE|SWP_NOACTIVATE|SWP_NOSENDCHANGING|SWP_NOOWNERZORDER;

								Win32.Api.GetWindowRect(hFORM_Main,ref rect);
								Win32.Api.MoveWindow(hBackGround , rect.left , rect.top , rect.right-rect.left , rect.bottom-rect.top , false);
								// Puts the background window in z-order after the window that
								// currently follows the main window.
								Win32.Api.SetWindowPos(hBackGround,Win32.Api.GetWindow(hFORM_Main,GW_HWNDNEXT),0,0,0,0,flags);
							}
					}
			}


		private void FORM_Move (object sender , System.EventArgs e)
		{
			ResizeMoveHiddenWindows();
		}


		private void FOCUS_Activated (object sender , System.EventArgs e)
		{
			if (Win32.Api.IsWindow(hBackGround))
				{
					uint flags=SWP_NOMOVE|SWP_NOSIZE|SWP_NOREDRAW|SWP_NOACTIVATE|SWP_NOSENDCHANGING|SWP_NOOWNERZORDER;
					// IntPtr.Zero as the insert-after handle raises the window to the top; the
					// background goes first and the main form second, so the main form ends up
					// above it.
					Win32.Api.SetWindowPos(hBackGround,IntPtr.Zero,0,0,0,0,flags);

					flags=SWP_NOMOVE|SWP_NOSIZE|SWP_NOSENDCHANGING;
					Win32.Api.SetWindowPos(hFORM_Main,IntPtr.Zero,0,0,0,0,flags);
				}

			if (LED_Off.Visible)
				{
					CAPTION_Label.ForeColor=SkinEngine.SK.ColorCaptionEnabled;
					LED_On.Visible=true;
					LED_Off.Visible=false;
				}
		}


		private void FOCUS_Deactivated (object sender , System.EventArgs e)
		{
			CAPTION_Label.Select();

			CAPTION_Label.ForeColor=SkinEngine.SK.ColorCaptionDisabled;
			LED_On.Visible=false;
			LED_Off.Visible=true;
		}


		// WndProc
		//--------------------------------------------------------------------
		protected override void WndProc (ref System.Windows.Forms.Message m)
		{
			switch (m.Msg)
				{
					// Rebuilds the region and reshapes the background window with drawing of the
					// client panel suspended; returning here skips base.WndProc for this message.
					case WM_SIZE :
						Win32.Api.ControlDrawingDisable(CLIENT_Panel.Handle);
						SkinEngine.SK.BuildRegion(m.HWnd);
						ResizeMoveHiddenWindows();
						Win32.Api.ControlDrawingEnable(CLIENT_Panel.Handle);
						m.Result=IntPtr.Zero;
						return;
					case WM_ERASEBKGND :
						// Returning 1 reports the background as already erased, so the default
						// erase does not paint over the skin.
						m.Result=(IntPtr)1;
						return;
					// Because the hit test below turns the skin into caption, double clicks there
					// arrive as non-client clicks and toggle maximize and restore by clicking the
					// matching button.
					case WM_NCLBUTTONDBLCLK :
						if (SkinEngine.SK.IsMaximized==true)
							{Win32.Api.ButtonClick(BTN_Restore.Handle);}
						else
							{Win32.Api.ButtonClick(BTN_Maximize.Handle);}
						m.Result=IntPtr.Zero;
						return;
					case WM_LBUTTONDBLCLK :
						if (SkinEngine.SK.IsMaximized==true)
							{
								// The high word of lParam is the client Y; only double clicks
								// inside the caption height restore a maximized window.
								if (Win32.Api.HiWrd((uint)m.LParam)<SkinEngine.SK.FixCaptionHeight)
									{Win32.Api.ButtonClick(BTN_Restore.Handle);}
							}
						break;
					case WM_ACTIVATEAPP :
						if (Win32.Api.IsWindow(hBackGround))
							{
								// wParam 0 means the application is being deactivated; the
								// background is re-slotted behind the main window.
								if ((uint)m.WParam==0)
									{
										uint flags=SWP_NOMOVE|SWP_NOSIZE|SWP_NOREDRAW|SWP_NOACTIVATE|SWP_NOSENDCHANGING|SWP_NOOWNERZORDER;
										Win32.Api.SetWindowPos(hBackGround,Win32.Api.GetWindow(hFORM_Main,GW_HWNDNEXT),0,0,0,0,flags);
									}
							}

						break;
				}

			// The default hit test runs first; only HTCLIENT results are rewritten afterwards, and
			// nothing is rewritten while maximized.
			base.WndProc (ref m);

			if (m.Msg==WM_NCHITTEST)
				{
					if (SkinEngine.SK.IsMaximized==true) return;

					if ((int)m.Result==HTCLIENT)
						{
							// Any client point defaults to HTCAPTION, so the window can be dragged
							// from anywhere on its surface.
							int xHitResult=HTCAPTION;
							if (SkinEngine.SK.IsResizable==true)
								{
									// lParam carries screen coordinates, which are converted to
									// form coordinates before the border tests.
									Point Client_Point=PointToClient(new Point(Win32.Api.LoWrd((uint)m.LParam),Win32.Api.HiWrd((uint)m.LParam)));
									int Width_Form=Width;
									int Height_Form=Height;
									int LeftOrRight=0;
									int BorderWidth=SystemInformation.Border3DSize.Width;
	 								
									// Bottom-right grip: with a width of 442, a height of 333 and
									// FixBottomHeight 12, points with X at least 430 and Y at
									// least 321 return HTBOTTOMRIGHT.
									if ((Client_Point.X>=Width_Form-SkinEngine.SK.FixBottomHeight)&&(Client_Point.Y>=Height_Form-SkinEngine.SK.FixBottomHeight))
										{
											xHitResult=HTBOTTOMRIGHT;
										}
										else
										{
										// A side edge needs X within both 8 pixels and the 3D
										// border width, while LeftOrRight only needs the 8 pixels,
										// so corners are found over a wider band than the sides.
										if ((Client_Point.X<=8)&&(Client_Point.X<=BorderWidth)) xHitResult=HTLEFT;
										if ((Client_Point.X<=8)) LeftOrRight=1;

										if ((Client_Point.X>=Width_Form-8)&&(Client_Point.X>=Width_Form-BorderWidth)) xHitResult=HTRIGHT;
										if ((Client_Point.X>=Width_Form-8)) LeftOrRight=2;

										// The top and bottom tests run after the side tests and
										// override them, turning the result into a corner when
										// LeftOrRight is set.
										if ((Client_Point.Y<=BorderWidth))
											{		
												xHitResult=HTTOP;
												if (LeftOrRight==1)
													{
														xHitResult=HTTOPLEFT;
													}
												else if (LeftOrRight==2)
													{
														xHitResult=HTTOPRIGHT;
													}
											}

										if ((Client_Point.Y>=Height_Form-BorderWidth))
											{
												// At the bottom edge only the left corner is chosen;
												// the right side falls back to HTBOTTOM outside the
												// grip area tested above.
												if (LeftOrRight==1)
													{xHitResult=HTBOTTOMLEFT;}
												else
													{xHitResult=HTBOTTOM;}
											}
									}
								}
	
							m.Result=(IntPtr)xHitResult;
						}
				}
		}


		// Handle buttons
		//--------------------------------

		private void BTN_Close_Click (object sender , System.EventArgs e)
		{
			Close();
		}


		private void BTN_Iconize_Click (object sender , System.EventArgs e)
		{
			WindowState=FormWindowState.Minimized;
		}


		private void BTN_Restore_Click (object sender , System.EventArgs e)
		{
			CLIENT_Panel.Visible=false;

			BTN_Maximize.Visible=true;
			BTN_Restore.Visible=false;

			bool repaint=true;
			// When translucent, the saved alpha is restored and the background window is moved
			// back to the saved bounds before the main window, with repainting of the main window
			// turned off.
			if (SkinEngine.SK.Alpha<255)
				{
					Win32.Api.SetLayeredWindowAttributes(hFORM_Main,0,SkinEngine.SK.Alpha,2);
					repaint=false;

					if (Win32.Api.IsWindow(hBackGround))
						Win32.Api.MoveWindow(hBackGround , WasX , WasY , WasWidth , WasHeight , false);
				}
			
			Win32.Api.MoveWindow(hFORM_Main , WasX , WasY , WasWidth , WasHeight , repaint);

			// Dock state decides whether the panel is shown again and which dock button appears.
			if (SkinEngine.SK.IsDocked==true)
				{
					BTN_DockOut.Visible=true;
					CLIENT_Panel.Visible=false;
				}
			else
				{
					BTN_DockIn.Visible=true;
					CLIENT_Panel.Visible=true;
				}

			SkinEngine.SK.IsMaximized=false;
		}


		private void BTN_Maximize_Click (object sender , System.EventArgs e)
		{
			// Saves the current bounds so BTN_Restore_Click can return to them.
			WasX=Location.X;
			WasY=Location.Y;
			WasWidth=Width;
			WasHeight=Height;

			SkinEngine.SK.IsMaximized=true;

			Win32.Api.ControlDrawingDisable(Handle);

			CLIENT_Panel.Visible=false;

			bool repaint=true;
			// When translucent, the form is made fully opaque and the background window is moved
			// off screen while maximized.
			if (SkinEngine.SK.Alpha<255)
				{
					repaint=false;
					Win32.Api.SetLayeredWindowAttributes(hFORM_Main,0,255,2);

					if (Win32.Api.IsWindow(hBackGround))
						Win32.Api.MoveWindow(hBackGround , -9990 , -9990 , WasWidth , WasHeight , false);
				}

			// The window fills the working area, without going through WindowState.
			Win32.Api.MoveWindow(hFORM_Main , SystemInformation.WorkingArea.X , SystemInformation.WorkingArea.Y , SystemInformation.WorkingArea.Width , SystemInformation.WorkingArea.Height, repaint);

			BTN_DockIn.Visible=false;
			BTN_DockOut.Visible=false;

			BTN_Restore.Visible=true;
			BTN_Maximize.Visible=false;

			if (CLIENT_Panel.Visible!=true) CLIENT_Panel.Visible=true;

			Win32.Api.ControlDrawingEnable(Handle);
		}


		private void BTN_DockOut_Click (object sender , System.EventArgs e)
		{
			BTN_DockIn.Visible=true;
			BTN_DockOut.Visible=false;

			Height=SkinEngine.SK.DockHeightMax;
			// Restores the height saved by BTN_DockIn_Click.
			Size = new Size(Width,SkinEngine.SK.DockHeight);

			SkinEngine.SK.IsDocked=false;
		}


		private void BTN_DockIn_Click (object sender , System.EventArgs e)
		{
			BTN_DockOut.Visible=true;
			BTN_DockIn.Visible=false;

			// Saves the current height and maximum height before collapsing to DockMin.
			SkinEngine.SK.DockHeight=Height;
			SkinEngine.SK.DockHeightMax=MaximumSize.Height;

			Size = new Size(Width,SkinEngine.SK.DockMin);

			SkinEngine.SK.IsDocked=true;
		}


		private void BTN_About_Click (object sender , System.EventArgs e)
		{
			string Version="Skin design Jean Dupont\n\nwww.skins.example";

			using (Form msgBox=new MsgBox_About(Text,Version))
				msgBox.ShowDialog(this);
		}


		private void BTN_Opaque_Click(object sender, System.EventArgs e)
		{
			BTN_Opaque.Visible=false;
			BTN_Transparent.Visible=true;
			SkinEngine.SK.Alpha=255;
			Win32.Api.SetLayeredWindowAttributes(hFORM_Main,0,SkinEngine.SK.Alpha,2);
			IsOpaque=true;
		}

		private void BTN_Transparent_Click(object sender, System.EventArgs e)
		{
			BTN_Transparent.Visible=false;
			BTN_Opaque.Visible=true;
			// 204 of 255 sets the main window's alpha, and ResizeMoveHiddenWindows then shapes and
			// shows the background window behind it.
			SkinEngine.SK.Alpha=204;
			Win32.Api.SetLayeredWindowAttributes(hFORM_Main,0,SkinEngine.SK.Alpha,2);
			IsOpaque=false;
			ResizeMoveHiddenWindows();
		}

		private void BTN_Url_Click(object sender, System.EventArgs e)
		{
			string Url_tag="www.skins.example";
			if (Url_tag!=null) 
				{
					System.Diagnostics.Process.Start(Url_tag);
				}
		}
	}
}
