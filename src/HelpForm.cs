/*
 * Builds a fixed dialog with the rules of play in one tall label above a Close button, centred on
 * the window that opens it.
 */
using System;
using System.Windows.Forms;

namespace Dejumble
{
	/// <summary>
	/// How to play.
	/// </summary>
	public class HelpForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelHelp;
		/// <summary>
		/// Returns OK, which ends a modal showing, and is also triggered by Enter.
		/// </summary>
		private System.Windows.Forms.Button buttonClose;
		//---------------------------------------------------------------------------------------------
		public HelpForm()
		{
			InitializeComponent();
		}
		//---------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelHelp = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelHelp
			// 
			this.labelHelp.Location = new System.Drawing.Point(10, 10);
			this.labelHelp.Name = "labelHelp";
			this.labelHelp.Size = new System.Drawing.Size(260, 300);
			this.labelHelp.Text = "The eight tiles hold the letters of a scrambled eight-letter word. "
				+ "Click tiles to spell a word: each tile gives its letter once a try.\n\n"
				+ "Click Submit. A word of three letters or more from the dictionary earns ten points a letter "
				+ "and takes its length off the target, twice its length from four letters. "
				+ "A word not in the dictionary, or found already, means try again. The tiles come back after each try.\n\n"
				+ "Bring the target to zero before the time bar runs out: the time left is a bonus, "
				+ "and the next level begins. When the time is up, the game is over.\n\n"
				+ "Options > Level: Pro and Champion set higher targets and less time. Options > Sound turns the sound on or off.";
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(105, 315);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(70, 25);
			this.buttonClose.Text = "Close";
			// 
			// HelpForm
			// 
			this.AcceptButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(280, 350);
			this.Controls.Add(this.labelHelp);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "HelpForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Help";
			this.ResumeLayout(false);
		}
	}
}
