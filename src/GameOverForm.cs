/*
 * Builds a buttonless, fixed-size notice holding only a large caption, centred on the screen
 * rather than on a parent window.
 */
using System;
using System.Windows.Forms;

namespace Dejumble
{
	/// <summary>
	/// Shown when the time has run out.
	/// </summary>
	public class GameOverForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelGameOver;
		//---------------------------------------------------------------------------------------------
		public GameOverForm()
		{
			// Creates the caption label before anything can reference it.
			InitializeComponent();
		}
		//---------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelGameOver = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelGameOver
			// 
			this.labelGameOver.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.labelGameOver.Location = new System.Drawing.Point(10, 20);
			this.labelGameOver.Name = "labelGameOver";
			this.labelGameOver.Size = new System.Drawing.Size(180, 30);
			this.labelGameOver.Text = "Game Over";
			this.labelGameOver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// GameOverForm
			// 
			this.ClientSize = new System.Drawing.Size(200, 70);
			this.Controls.Add(this.labelGameOver);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "GameOverForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UnJumble";
			this.ResumeLayout(false);
		}
	}
}
