/*
 * Builds a small buttonless notice, centred on the screen, saying that a new word is being loaded;
 * the tests see it shown and hidden again while the first word is dealt.
 */
using System;
using System.Windows.Forms;

namespace Dejumble
{
	/// <summary>
	/// Shown while a new word is loaded.
	/// </summary>
	public class WordLoading : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelLoading;
		//---------------------------------------------------------------------------------------------
		public WordLoading()
		{
			InitializeComponent();
		}
		//---------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelLoading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelLoading
			// 
			this.labelLoading.Location = new System.Drawing.Point(10, 20);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new System.Drawing.Size(180, 20);
			this.labelLoading.Text = "Loading a new word...";
			this.labelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// WordLoading
			// 
			this.ClientSize = new System.Drawing.Size(200, 60);
			this.Controls.Add(this.labelLoading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WordLoading";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UnJumble";
			this.ResumeLayout(false);
		}
	}
}
