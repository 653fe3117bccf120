using System;
using System.Windows.Forms;

namespace Dejumble
{
	/// <summary>
	/// The Options window. Form1 creates it; the options themselves are on its menu.
	/// </summary>
	public class OptionsForm : System.Windows.Forms.Form
	{
		//---------------------------------------------------------------------------------------------
		public OptionsForm()
		{
			InitializeComponent();
		}
		//---------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			// 
			// OptionsForm
			// 
			this.ClientSize = new System.Drawing.Size(200, 100);
			this.Name = "OptionsForm";
			this.Text = "Options";
		}
	}
}
