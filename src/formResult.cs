/*
 * Builds a fixed dialog with one multi-line label summing up a finished level and an OK button.
 * The constructor fills the label from its arguments after the layout is built.
 */
using System;
using System.Windows.Forms;

namespace Dejumble
{
	/// <summary>
	/// The results of a finished level.
	/// </summary>
	public class formResult : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelResults;
		private System.Windows.Forms.Button buttonOK;
		//---------------------------------------------------------------------------------------------
		public formResult(int possibleWords, int wordsFound, int pointsEarned, int timeScore, string word)
		{
			// Must run first: labelResults is null until InitializeComponent creates it.
			InitializeComponent();

			// The found count is printed before the total, the reverse of the parameter order;
			// e.g. word "painters", 12 possible, 3 found, 80 points and bonus 25 give "Words
			// found: 3 of 12" and "Time bonus: 25".
			labelResults.Text = "The word: " + word + "\n"
				+ "Words found: " + wordsFound + " of " + possibleWords + "\n"
				+ "Points: " + pointsEarned + "\n"
				+ "Time bonus: " + timeScore;
		}
		//---------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelResults = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelResults
			// 
			this.labelResults.Location = new System.Drawing.Point(10, 10);
			this.labelResults.Name = "labelResults";
			this.labelResults.Size = new System.Drawing.Size(200, 70);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(75, 85);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(70, 25);
			this.buttonOK.Text = "OK";
			// 
			// formResult
			// 
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(220, 120);
			this.Controls.Add(this.labelResults);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "formResult";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Level finished";
			this.ResumeLayout(false);
		}
	}
}
