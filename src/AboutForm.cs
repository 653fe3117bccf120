/*
 * Builds a small fixed-size dialog that shows the program's name in large bold type above one OK
 * button, centred on the window that opens it.
 */
using System;
using System.Windows.Forms;

namespace Dejumble
{
	/// <summary>
	/// The program's name.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		/// <summary>
		/// Its OK result closes a modal showing, and as accept button it also answers Enter.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
		//---------------------------------------------------------------------------------------------
		public AboutForm()
		{
			InitializeComponent();
		}
		//---------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.labelName.Location = new System.Drawing.Point(10, 15);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(180, 30);
			this.labelName.Text = "UnJumble";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(65, 55);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(70, 25);
			this.buttonOK.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(200, 90);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About UnJumble";
			this.ResumeLayout(false);
		}
	}
}
