/*
 * Fixed-size dialog showing a caption and a centred message, closed by its OK button with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace VISTA_Skin
{
	public class MsgBox_About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label MESSAGE_Label;
		private System.Windows.Forms.Button BTN_Ok;

		public MsgBox_About(string Caption, string Message)
		{
			// Must run before the next lines, which set the label it creates.
			InitializeComponent();
			Text=Caption;
			MESSAGE_Label.Text=Message;
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.MESSAGE_Label = new System.Windows.Forms.Label();
			this.BTN_Ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// MESSAGE_Label
			// 
			this.MESSAGE_Label.Location = new System.Drawing.Point(12, 12);
			this.MESSAGE_Label.Name = "MESSAGE_Label";
			this.MESSAGE_Label.Size = new System.Drawing.Size(256, 60);
			this.MESSAGE_Label.TabIndex = 0;
			this.MESSAGE_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// BTN_Ok
			// 
			this.BTN_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BTN_Ok.Location = new System.Drawing.Point(102, 80);
			this.BTN_Ok.Name = "BTN_Ok";
			this.BTN_Ok.Size = new System.Drawing.Size(75, 23);
			this.BTN_Ok.TabIndex = 1;
			this.BTN_Ok.Text = "OK";
			this.BTN_Ok.UseVisualStyleBackColor = true;
			// 
			// MsgBox_About
			// 
			this.AcceptButton = this.BTN_Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(280, 115);
			this.Controls.Add(this.MESSAGE_Label);
			this.Controls.Add(this.BTN_Ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MsgBox_About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
