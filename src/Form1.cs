/*
 * Runs an eight-letter word-unscrambling game in one Windows Forms window. LoadWord takes a word
 * from m_Dictionary, scrambles it, sets a point target and a countdown from the letters of the
 * findable words, and shows each letter as a bitmap on one of eight panels. Tapping a panel
 * appends its letter to labelOutput and blanks that panel. The submit panel checks the built word,
 * scores it and lowers the target; reaching zero shows a results dialog and loads the next level.
 * A one-second timer counts down and calls EndGame at zero, and paint handlers only draw from the
 * shared bitmap arrays, so each state change is followed by Invalidate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dejumble
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemMenu;
		private System.Windows.Forms.MenuItem menuItemNewGame;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemSeparator;
		private System.Windows.Forms.MenuItem menuItemOptions;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.Panel panelSubmit;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label labelOutput;
		private System.Windows.Forms.Label labelTargetCount;
		private System.Windows.Forms.Panel panelResult;
		private System.Windows.Forms.Panel panelTarget;
		private System.Windows.Forms.MenuItem menuItemLevel;
		private System.Windows.Forms.MenuItem menuItemAmateur;
		private System.Windows.Forms.MenuItem menuItemPro;
		private System.Windows.Forms.MenuItem menuItemChampion;
		private System.Windows.Forms.Panel panelLevel;
		private System.Windows.Forms.Label labelLevel;
		private System.Windows.Forms.Timer timer;
		
		/// <summary>
		/// Seconds left for the current word. ComputeTargetWordsAndTime sets it through a ref
		/// argument, CheckTime decrements it once per tick, and it is also the progress bar's
		/// maximum.
		/// </summary>
		private int m_iRemainingTime;
		private System.Windows.Forms.ProgressBar progressBarTimer;
		private System.Windows.Forms.Panel panelTitle;
		private System.Windows.Forms.Label labelPointsText;
		private System.Windows.Forms.Label labelPointsValue;
		private System.Windows.Forms.MenuItem menuItemSound;
		private System.Windows.Forms.Label labelTime;

		/// <summary>
		/// Per-word counters passed to the results dialog; LoadWord resets them for each new word.
		/// </summary>
		int m_iPossibleWords = 0;
		int m_iWordsFound = 0;
		/// <summary>
		/// Running score across levels, reset only by StartNewGame. It gains ten points per letter
		/// of each accepted word, plus the remaining seconds when a level is finished.
		/// </summary>
		int m_iPointsEarned = 0;
        
		/// <summary>
		/// Holds panel1..panel8 at slots 0..7 so loops can reach the letter panels by index.
		/// </summary>
		Array m_oAlphabetPanels = new Panel[8];
		/// <summary>
		/// Letter bitmaps for A..Z, stored at the letter's character code minus 65.
		/// </summary>
		Bitmap[] m_bmpAlphabetBitmaps = new Bitmap[26];
		/// <summary>
		/// The image each letter panel paints: a shared reference into m_bmpAlphabetBitmaps or a
		/// freshly loaded blank.
		/// </summary>
		Bitmap[] m_bmpPanelBitmaps = new Bitmap[8];
		/// <summary>
		/// Scrambled word in upper case; character i is the letter on panel i+1. EndGame empties
		/// it, which makes every panel tap return early.
		/// </summary>
		string m_strCurrentWord = "";
		/// <summary>
		/// Unscrambled word, shown when time runs out and passed upper-cased to the results dialog.
		/// </summary>
		string m_strOriginalRandomWord;
		/// <summary>
		/// True for a slot whose letter is already in the current attempt, so a second tap on that
		/// panel adds nothing.
		/// </summary>
		Array m_bUsedArray = new Boolean[8];
		/// <summary>
		/// Points still needed for this word. It is -1 until the first word loads, falls with each
		/// accepted word, and the level ends once it is zero or below.
		/// </summary>
		int m_iTargetPoints = -1;
		/// <summary>
		/// Chooses the image panelResult paints: -1 nothing visible, 1 correct, 2 try again, and
		/// any other value a third image.
		/// </summary>
		int m_iResult = -1;
		/// <summary>
		/// 1, 2 or 3 from the Level menu. It is read only when the next word loads, so a change
		/// does not alter the running word.
		/// </summary>
		int m_iDifficultyLevel = 1;
		/// <summary>
		/// One-based level within a game; each finished word raises it and with it the target
		/// percentage.
		/// </summary>
		int m_iLevel = 1;

		Boolean m_bEnableSound = true;

		string m_ApplicationPath = "NULL";

		LicenseManager m_Utility;
		Dictionary m_Dictionary;

		/// <summary>
		/// The loading, options and game-over forms are created once in the constructor and reused.
		/// The results, help and about forms are created for each use and disposed after
		/// ShowDialog.
		/// </summary>
		System.Windows.Forms.Form formWordLoading;
		System.Windows.Forms.Form formOptions;
		System.Windows.Forms.Form formGameOver;
		System.Windows.Forms.Form formResults;
		System.Windows.Forms.Form formHelp;
		System.Windows.Forms.Form formAbout;
		//---------------------------------------------------------------------------------------------
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            
			m_Utility = LicenseManager.GetObject();

			m_Dictionary = new Dictionary(8);

			LoadAlphabetBitmapsInArray();
			GetApplicationPath();
			RefreshUsedArray();
			// LoadPanelsInArray must run before RefreshPanels, which casts each slot to Panel and
			// calls Invalidate; an empty slot would throw NullReferenceException.
			LoadPanelsInArray();
			RefreshPanels();

			Registry.GetString(Registry.RootKey.LocalMachine, "Software\\UnJumble","Key"); 

            // Owner is set to this main form so these windows stay tied to it; LoadWord and
            // EndGame show and hide them repeatedly.
            formWordLoading = new WordLoading();
            formWordLoading.Owner = this;
            formOptions = new OptionsForm();
            formOptions.Owner = this;
            formGameOver = new GameOverForm();
            formGameOver.Owner = this;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code inserted


		public void GetApplicationPath()
		{
			m_ApplicationPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);


		}
		
		public void LoadAlphabetBitmapsInArray()
		{
			for(int i=0; i<26; i++)
			{
				// i + 65 is the character code, so i = 0 loads A.png and i = 25 loads Z.png.
				// DisplayCurrentWordOnForm subtracts the same 65 to find a letter's bitmap.
				int iChar = i + 65;
				string fileName = ((char)iChar) + ".png";
				Bitmap bmp = ImageLoader.LoadBitmap(fileName);
				m_bmpAlphabetBitmaps.SetValue(bmp, i);
			}
		}

		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		public void LoadPanelsInArray()
		{
			// Slot order must match the fixed indices 0..7 used by the panelN_Click and
			// panelN_Paint handlers.
			m_oAlphabetPanels.SetValue(panel1, 0);
			m_oAlphabetPanels.SetValue(panel2, 1);
			m_oAlphabetPanels.SetValue(panel3, 2);
			m_oAlphabetPanels.SetValue(panel4, 3);
			m_oAlphabetPanels.SetValue(panel5, 4);
			m_oAlphabetPanels.SetValue(panel6, 5);
			m_oAlphabetPanels.SetValue(panel7, 6);
			m_oAlphabetPanels.SetValue(panel8, 7);
		}

        //---------------------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------------------
        public void RefreshPanels()
		{
			for(int i=0; i<8; i++)
			{
			
				// Each slot gets its own newly loaded blank image, which the panel paints after
				// Invalidate.
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				this.m_bmpPanelBitmaps.SetValue(bmp, i);
				Panel panel = (Panel)m_oAlphabetPanels.GetValue(i);
				panel.Invalidate();
			}
		}
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		public void RefreshUsedArray()
		{
			for(int i=0; i<8; i++)
			{
				// Clears every used flag so all eight letters can be tapped again for a fresh
				// attempt.
				m_bUsedArray.SetValue(false, i);
			}
		}

		#endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemMenu = new System.Windows.Forms.MenuItem();
			this.menuItemNewGame = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemOptions = new System.Windows.Forms.MenuItem();
			this.menuItemLevel = new System.Windows.Forms.MenuItem();
			this.menuItemAmateur = new System.Windows.Forms.MenuItem();
			this.menuItemPro = new System.Windows.Forms.MenuItem();
			this.menuItemChampion = new System.Windows.Forms.MenuItem();
			this.menuItemSound = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.panelSubmit = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.labelOutput = new System.Windows.Forms.Label();
			this.labelTargetCount = new System.Windows.Forms.Label();
			this.panelResult = new System.Windows.Forms.Panel();
			this.panelTarget = new System.Windows.Forms.Panel();
			this.panelLevel = new System.Windows.Forms.Panel();
			this.labelLevel = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer();
			this.progressBarTimer = new System.Windows.Forms.ProgressBar();
			this.panelTitle = new System.Windows.Forms.Panel();
			this.labelPointsText = new System.Windows.Forms.Label();
			this.labelPointsValue = new System.Windows.Forms.Label();
			this.labelTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemMenu);
			this.mainMenu.MenuItems.Add(this.menuItemExit);
			// 
			// menuItemMenu
			// 
			this.menuItemMenu.MenuItems.Add(this.menuItemNewGame);
			this.menuItemMenu.MenuItems.Add(this.menuItemHelp);
			this.menuItemMenu.MenuItems.Add(this.menuItemAbout);
			this.menuItemMenu.MenuItems.Add(this.menuItemSeparator);
			this.menuItemMenu.MenuItems.Add(this.menuItemOptions);
			this.menuItemMenu.Text = "Menu";
			// 
			// menuItemNewGame
			// 
			this.menuItemNewGame.Text = "New Game";
			this.menuItemNewGame.Click += new System.EventHandler(this.menuItemNewGame_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Text = "Help";
			this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Text = "About";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItemSeparator
			// 
			this.menuItemSeparator.Text = "-";
			// 
			// menuItemOptions
			// 
			this.menuItemOptions.MenuItems.Add(this.menuItemLevel);
			this.menuItemOptions.MenuItems.Add(this.menuItemSound);
			this.menuItemOptions.Text = "Options";
			this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
			// 
			// menuItemLevel
			// 
			this.menuItemLevel.MenuItems.Add(this.menuItemAmateur);
			this.menuItemLevel.MenuItems.Add(this.menuItemPro);
			this.menuItemLevel.MenuItems.Add(this.menuItemChampion);
			this.menuItemLevel.Text = "Level";
			// 
			// menuItemAmateur
			// 
			this.menuItemAmateur.Checked = true;
			this.menuItemAmateur.Text = "Amateur";
			this.menuItemAmateur.Click += new System.EventHandler(this.menuItemAmateur_Click);
			// 
			// menuItemPro
			// 
			this.menuItemPro.Text = "Pro";
			this.menuItemPro.Click += new System.EventHandler(this.menuItemPro_Click);
			// 
			// menuItemChampion
			// 
			this.menuItemChampion.Text = "Champion";
			this.menuItemChampion.Click += new System.EventHandler(this.menuItemChampion_Click);
			// 
			// menuItemSound
			// 
			this.menuItemSound.Checked = true;
			this.menuItemSound.Text = "Sound";
			this.menuItemSound.Click += new System.EventHandler(this.menuItemSound_Click);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// panelSubmit
			// 
			this.panelSubmit.Location = new System.Drawing.Point(88, 229);
			this.panelSubmit.Name = "panelSubmit";
			this.panelSubmit.Size = new System.Drawing.Size(63, 27);
			this.panelSubmit.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSubmit_Paint);
			this.panelSubmit.Click += new System.EventHandler(this.panelSubmit_Click);
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(9, 197);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(25, 25);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			this.panel1.Click += new System.EventHandler(this.panel1_Click);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(37, 197);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(25, 25);
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			this.panel2.Click += new System.EventHandler(this.panel2_Click);
			// 
			// panel3
			// 
			this.panel3.Location = new System.Drawing.Point(65, 197);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(25, 25);
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			this.panel3.Click += new System.EventHandler(this.panel3_Click);
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(93, 197);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(25, 25);
			this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
			this.panel4.Click += new System.EventHandler(this.panel4_Click);
			// 
			// panel5
			// 
			this.panel5.Location = new System.Drawing.Point(121, 197);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(25, 25);
			this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
			this.panel5.Click += new System.EventHandler(this.panel5_Click);
			// 
			// panel6
			// 
			this.panel6.Location = new System.Drawing.Point(149, 197);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(25, 25);
			this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
			this.panel6.Click += new System.EventHandler(this.panel6_Click);
			// 
			// panel7
			// 
			this.panel7.Location = new System.Drawing.Point(177, 197);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(25, 25);
			this.panel7.Paint += new System.Windows.Forms.PaintEventHandler(this.panel7_Paint);
			this.panel7.Click += new System.EventHandler(this.panel7_Click);
			// 
			// panel8
			// 
			this.panel8.Location = new System.Drawing.Point(205, 197);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(25, 25);
			this.panel8.Paint += new System.Windows.Forms.PaintEventHandler(this.panel8_Paint);
			this.panel8.Click += new System.EventHandler(this.panel8_Click);
			// 
			// labelOutput
			// 
			this.labelOutput.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelOutput.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
			this.labelOutput.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelOutput.Location = new System.Drawing.Point(58, 160);
			this.labelOutput.Name = "labelOutput";
			this.labelOutput.Size = new System.Drawing.Size(130, 26);
			this.labelOutput.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelTargetCount
			// 
			this.labelTargetCount.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelTargetCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.labelTargetCount.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelTargetCount.Location = new System.Drawing.Point(23, 130);
			this.labelTargetCount.Name = "labelTargetCount";
			this.labelTargetCount.Size = new System.Drawing.Size(48, 20);
			this.labelTargetCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panelResult
			// 
			this.panelResult.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panelResult.Location = new System.Drawing.Point(81, 107);
			this.panelResult.Name = "panelResult";
			this.panelResult.Size = new System.Drawing.Size(82, 38);
			this.panelResult.Paint += new System.Windows.Forms.PaintEventHandler(this.panelResult_Paint);
			// 
			// panelTarget
			// 
			this.panelTarget.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panelTarget.Location = new System.Drawing.Point(13, 97);
			this.panelTarget.Name = "panelTarget";
			this.panelTarget.Size = new System.Drawing.Size(64, 30);
			this.panelTarget.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTarget_Paint);
			// 
			// panelLevel
			// 
			this.panelLevel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panelLevel.Location = new System.Drawing.Point(166, 96);
			this.panelLevel.Name = "panelLevel";
			this.panelLevel.Size = new System.Drawing.Size(64, 30);
			this.panelLevel.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLevel_Paint);
			// 
			// labelLevel
			// 
			this.labelLevel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.labelLevel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelLevel.Location = new System.Drawing.Point(173, 129);
			this.labelLevel.Name = "labelLevel";
			this.labelLevel.Size = new System.Drawing.Size(48, 20);
			this.labelLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// progressBarTimer
			// 
			this.progressBarTimer.Location = new System.Drawing.Point(8, 79);
			this.progressBarTimer.Name = "progressBarTimer";
			this.progressBarTimer.Size = new System.Drawing.Size(225, 10);
			// 
			// panelTitle
			// 
			this.panelTitle.Location = new System.Drawing.Point(30, 10);
			this.panelTitle.Name = "panelTitle";
			this.panelTitle.Size = new System.Drawing.Size(180, 40);
			this.panelTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTitle_Paint_1);
			// 
			// labelPointsText
			// 
			this.labelPointsText.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelPointsText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPointsText.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelPointsText.Location = new System.Drawing.Point(133, 56);
			this.labelPointsText.Name = "labelPointsText";
			this.labelPointsText.Size = new System.Drawing.Size(51, 15);
			this.labelPointsText.Text = "Points ";
			this.labelPointsText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelPointsValue
			// 
			this.labelPointsValue.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelPointsValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPointsValue.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelPointsValue.Location = new System.Drawing.Point(187, 57);
			this.labelPointsValue.Name = "labelPointsValue";
			this.labelPointsValue.Size = new System.Drawing.Size(44, 14);
			// 
			// labelTime
			// 
			this.labelTime.BackColor = System.Drawing.Color.Black;
			this.labelTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTime.ForeColor = System.Drawing.Color.White;
			this.labelTime.Location = new System.Drawing.Point(10, 57);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(38, 15);
			this.labelTime.Text = "Time";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.labelPointsValue);
			this.Controls.Add(this.labelPointsText);
			this.Controls.Add(this.panelTitle);
			this.Controls.Add(this.progressBarTimer);
			this.Controls.Add(this.labelLevel);
			this.Controls.Add(this.panelLevel);
			this.Controls.Add(this.panelTarget);
			this.Controls.Add(this.panelResult);
			this.Controls.Add(this.labelTargetCount);
			this.Controls.Add(this.labelOutput);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelSubmit);
			this.Menu = this.mainMenu;
			this.Name = "Form1";
			this.Text = "UnJumble";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			this.ResumeLayout(false);
		}
        #endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Application.Run shows this form, whose Load event starts the first game.
			Application.Run(new Form1());
		}
        //---------------------------------------------------------------------------------------------
        private void panelTitle_Paint_1(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // The title image is loaded on every paint and disposed right after drawing, so no
            // bitmap is held between paints.
            Bitmap bmp = ImageLoader.LoadBitmap("title.JPG");
            Graphics g = e.Graphics;
			g.DrawImage(bmp, 0,0);
			bmp.Dispose();
		}
		//---------------------------------------------------------------------------------------------
		private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // The form background is loaded, drawn at the origin and disposed within each paint,
            // like the other decorative panels.
            Bitmap bmp = ImageLoader.LoadBitmap("background.jpg");
            Graphics g = e.Graphics;
			g.DrawImage(bmp, 0,0);
			bmp.Dispose();
		}
		//---------------------------------------------------------------------------------------------
		private void panelTitle_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            Bitmap bmp = ImageLoader.LoadBitmap("title.jpg");
            Graphics g = e.Graphics;
			g.DrawImage(bmp, 0, 0);
			bmp.Dispose();
		}
		//---------------------------------------------------------------------------------------------
		private void panelSubmit_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            Bitmap bmp = ImageLoader.LoadBitmap("Submit.png");
            Graphics g = e.Graphics;
			g.DrawImage(bmp, 0,0);
			bmp.Dispose();
		}
		//---------------------------------------------------------------------------------------------
		private void panelTarget_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            Bitmap bmp = ImageLoader.LoadBitmap("targetImage.png");
            Graphics g = e.Graphics;
			g.DrawImage(bmp, 0,0);
			bmp.Dispose();
		}
		//---------------------------------------------------------------------------------------------
		private void panelLevel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            Bitmap bmp = ImageLoader.LoadBitmap("level.png");
            Graphics g = e.Graphics;
			g.DrawImage(bmp, 0,0);
			bmp.Dispose();
		}

		//---------------------------------------------------------------------------------------------
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			// This is the form passed to Application.Run, so closing it ends the message loop.
			Close();
		}

		//---------------------------------------------------------------------------------------------
		private void menuItemNewGame_Click(object sender, System.EventArgs e)
		{
			StartNewGame();
		}
		//---------------------------------------------------------------------------------------------

		public void StartNewGame()
		{
			// Resets level and score but keeps m_iDifficultyLevel, so the chosen difficulty
			// carries into the new game.
			m_iLevel = 1;
			m_iPointsEarned = 0;
			LoadWord();
		}
		//---------------------------------------------------------------------------------------------
		public void ComputeTargetWordsAndTime(ref int iTargetPoints, ref int iTargetTime, int possibleWordsLetterCount)
		{
			// These defaults stand only if m_iDifficultyLevel is outside 1..3; each switch case
			// sets both values.
			double minimumPercentage = 0.1;

			double levelFactor = 1;
			switch(m_iDifficultyLevel)
			{
				case 1:
					minimumPercentage = 0;
					levelFactor = 1;
					break;

				case 2:
					minimumPercentage = 0.1;
					levelFactor = 2;
					break;

				case 3:
					minimumPercentage = 0.2;
					levelFactor = 3;
					break;
			}

			// Each level adds two percentage points, capped at 1. Example: Pro at level 3 gives
			// 0.1 + 0.06 = 0.16; with 120 letters the target is 19 and the time is 19 * (5 - 2) =
			// 57 seconds.
			minimumPercentage += m_iLevel * 0.02;
			if(minimumPercentage >= 1)
				minimumPercentage = 1;

			// The cast truncates toward zero, so 37.8 becomes 37.
			iTargetPoints = (int)( possibleWordsLetterCount * minimumPercentage);

			// A floor of 10 points. Amateur at level 1 (0.02) with 200 letters gives 4, raised to
			// 10, so the time is 40 seconds.
			if(iTargetPoints < 10)
				iTargetPoints = 10;

			// 5 - levelFactor gives 4, 3 or 2 seconds per target point for difficulty 1, 2 or 3.
			iTargetTime = (int) (iTargetPoints * (5 - levelFactor));
		}
		//---------------------------------------------------------------------------------------------
		public void LoadWord()
		{
			// Disables the main form and shows the loading form; DoEvents lets it paint before the
			// dictionary work blocks the UI thread.
			this.Enabled = false;
			formWordLoading.Show();
			System.Windows.Forms.Application.DoEvents();

			RefreshPanels();
			// Per-word state is reset before the new word, so panelResult paints nothing visible
			// until the first submission.
			m_iResult = -1;
			m_iPossibleWords = 0;
			m_iWordsFound = 0;
			// Keep this call order. CountPossibleWordsLetters takes no argument, so its result
			// depends on what the earlier calls left in m_Dictionary.
			m_strOriginalRandomWord = m_Dictionary.GetRandomWord(8, false);
			string scrambledWord = m_Dictionary.ScrambleWord(m_strOriginalRandomWord);
			labelOutput.Text = "";
			labelPointsValue.Text = m_iPointsEarned.ToString();
			// Upper case is needed because DisplayCurrentWordOnForm maps letters with character
			// code minus 65. FindPossibleWords is still given the word as the dictionary returned
			// it.
			m_strCurrentWord = scrambledWord.ToUpper();
			m_iPossibleWords = m_Dictionary.FindPossibleWords(scrambledWord);
			
			int iTotalPossibleWordsLetters = m_Dictionary.CountPossibleWordsLetters();
			ComputeTargetWordsAndTime(ref m_iTargetPoints, ref m_iRemainingTime, iTotalPossibleWordsLetters);

			// Maximum is set before Value, because a Value above Maximum throws
			// ArgumentOutOfRangeException.
			progressBarTimer.Maximum = this.m_iRemainingTime;
			progressBarTimer.Value = this.m_iRemainingTime;
			labelTargetCount.Text = m_iTargetPoints.ToString();
			labelLevel.Text = m_iLevel.ToString();

			this.Enabled = true;
			this.Visible = true;
			formWordLoading.Hide();
			System.Windows.Forms.Application.DoEvents();
			// Letters are drawn after the loading form is hidden, and the used flags are cleared
			// so all eight panels accept taps.
			DisplayCurrentWordOnForm();
			RefreshUsedArray();

			// A 1000 ms interval makes m_iRemainingTime a count of seconds.
			timer.Interval = 1000;
			timer.Enabled = true;
		}
		//---------------------------------------------------------------------------------------------
		public void DisplayCurrentWordOnForm()
		{
			// Needs at least eight letters, or aryChars[i] throws; a letter outside A..Z gives an
			// index outside the 26-entry array. Example: 'D' is 68, and 68 - 65 = 3 selects D.png.
			char[] aryChars = m_strCurrentWord.ToUpper().ToCharArray();
			for(int i=0; i<8; i++)
			{
				int iChar = aryChars[i];
				Panel panel = (Panel)m_oAlphabetPanels.GetValue(i);
				Bitmap bmp = (Bitmap)m_bmpAlphabetBitmaps.GetValue(iChar - 65);
				// The slot shares the alphabet array's Bitmap object, so panel paints must not
				// dispose it.
				m_bmpPanelBitmaps.SetValue(bmp, i);
		        panel.Invalidate();
			}
		}
		//---------------------------------------------------------------------------------------------
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws whatever slot 0 holds; panels 2 to 8 do the same with slots 1 to 7. Nothing is
			// disposed here because the arrays own these bitmaps.
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(0);
			g.DrawImage(bmp, 0, 0);
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(1);
			g.DrawImage(bmp, 0, 0);
		}

		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(2);
			g.DrawImage(bmp, 0, 0);
		}

		private void panel4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(3);
			g.DrawImage(bmp, 0, 0);
		}

		private void panel5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(4);
			g.DrawImage(bmp, 0, 0);
		}

		private void panel6_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(5);
			g.DrawImage(bmp, 0, 0);
		}

		private void panel7_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(6);
			g.DrawImage(bmp, 0, 0);
		}

		private void panel8_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Bitmap bmp = (Bitmap)m_bmpPanelBitmaps.GetValue(7);
			g.DrawImage(bmp, 0, 0);
		}
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		private void panelSubmit_Click(object sender, System.EventArgs e)
		{
			// The attempt is the tapped letters in tap order, not in panel order.
			string strWord = labelOutput.Text;

			// An empty submission only plays a sound; score, target and result image stay
			// unchanged.
			if(strWord.Length == 0)
			{
                SoundPlayer.PlaySound("Submit.wav");
				return;
			}
			// The lookup is lower-case, and an index of -1 is treated as not found.
			int iWordIndex = m_Dictionary.FindWord(strWord.ToLower());
			if(iWordIndex != -1)
			{
				m_iWordsFound++;
				m_iResult = 1;
				this.panelResult.Invalidate();
				// Words of four or more letters take twice their length off the target, shorter
				// words their length. Example: a five-letter word lowers the target by 10 and adds
				// 50 points; a three-letter word lowers it by 3 and adds 30.
				if(strWord.Length >= 4)
				{
					m_iTargetPoints -= strWord.Length * 2;
				}
				else
				{
					m_iTargetPoints -= strWord.Length;
				}

				m_iPointsEarned += strWord.Length * 10;
				// The word is marked in the dictionary by the index FindWord returned, after it
				// has been scored.
				m_Dictionary.MarkWordAsUsed(iWordIndex);
			}
			else
			{
                SoundPlayer.PlaySound("Wrong.wav");
				m_iResult = 2;
				this.panelResult.Invalidate();
			}

			
			// While target points remain, the attempt is cleared and all eight letters come back
			// for the next try, whether or not the word was accepted.
			if(m_iTargetPoints > 0)
			{
				labelPointsValue.Text = this.m_iPointsEarned.ToString();
				labelOutput.Text = "";
				RefreshUsedArray();					
				DisplayCurrentWordOnForm();									
				this.labelTargetCount.Text = m_iTargetPoints.ToString();
				
				if(iWordIndex != -1)
				{
					SoundPlayer.PlaySound("Correct.wav");
				}
			}
			else
			{
				//Level finished
               SoundPlayer.PlaySound("LevelDone.wav");
               // The progress bar always equals the seconds left, so its value is the time bonus.
               // The timer is stopped before the modal dialog, so the countdown does not run while
               // it is open.
               int iTimeScore = progressBarTimer.Value; 
               this.timer.Enabled = false;
               labelPointsValue.Text = this.m_iPointsEarned.ToString();
               labelTargetCount.Text = "";
               RefreshPanels();
               
               // The dialog gets the score before the time bonus, which is added two steps later.
               formResults = new formResult(this.m_iPossibleWords, this.m_iWordsFound, this.m_iPointsEarned, iTimeScore, m_strOriginalRandomWord.ToUpper());
               formResults.Owner = this;
               formResults.ShowDialog();
               formResults.Dispose();

               m_iPointsEarned += iTimeScore;
               m_iLevel++;
               // Loads the next word at the higher level, which recomputes the target and restarts
               // the timer.
               LoadWord();
			}
		}
		//---------------------------------------------------------------------------------------------

		private void panel1_Click(object sender, System.EventArgs e)
		{
            // The tap sound plays even when the click is then ignored.
            SoundPlayer.PlaySound("Tap.wav");
			// An empty word, as EndGame leaves it, makes every letter panel ignore taps.
			if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (bool)m_bUsedArray.GetValue(0);

			if(!bUsed)
			{
				// Appends this slot's letter, replaces the panel's image with a blank and marks
				// the slot used. A used panel ignores taps until RefreshUsedArray clears the
				// flags.
				labelOutput.Text += m_strCurrentWord[0];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 0);
				panel1.Invalidate();
				m_bUsedArray.SetValue(true, 0);

			}
		}

		/// <summary>
		/// Same steps as panel1_Click, using slot 1.
		/// </summary>
		private void panel2_Click(object sender, System.EventArgs e)
		{
            SoundPlayer.PlaySound("Tap.wav");
			if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (bool)m_bUsedArray.GetValue(1);

			if(!bUsed)
			{
				labelOutput.Text += m_strCurrentWord[1];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 1);
				panel2.Invalidate();
				m_bUsedArray.SetValue(true, 1);

			}
		}

		private void panel3_Click(object sender, System.EventArgs e)
		{
            SoundPlayer.PlaySound("Tap.wav");
			if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (Boolean)m_bUsedArray.GetValue(2);

			if(!bUsed)
			{
				labelOutput.Text += m_strCurrentWord[2];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 2);
				panel3.Invalidate();
				m_bUsedArray.SetValue(true, 2);

			}
		}

		private void panel4_Click(object sender, System.EventArgs e)
		{
            SoundPlayer.PlaySound("Tap.wav");
			if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (Boolean)m_bUsedArray.GetValue(3);

			if(!bUsed)
			{
				labelOutput.Text += m_strCurrentWord[3];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 3);
				panel4.Invalidate();
				m_bUsedArray.SetValue(true, 3);

			}
		}

		private void panel5_Click(object sender, System.EventArgs e)
		{
			SoundPlayer.PlaySound("Tap.wav");
            if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (Boolean)m_bUsedArray.GetValue(4);

			if(!bUsed)
			{
				labelOutput.Text += m_strCurrentWord[4];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 4);
				panel5.Invalidate();
				m_bUsedArray.SetValue(true, 4);

			}
		}

		private void panel6_Click(object sender, System.EventArgs e)
		{
			SoundPlayer.PlaySound("Tap.wav");
			if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (Boolean)m_bUsedArray.GetValue(5);

			if(!bUsed)
			{
				labelOutput.Text += m_strCurrentWord[5];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 5);
				panel6.Invalidate();
				m_bUsedArray.SetValue(true, 5);

			}
		}

		private void panel7_Click(object sender, System.EventArgs e)
		{
			SoundPlayer.PlaySound("Tap.wav");
			if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (Boolean)m_bUsedArray.GetValue(6);

			if(!bUsed)
			{
				labelOutput.Text += m_strCurrentWord[6];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 6);
				panel7.Invalidate();
				m_bUsedArray.SetValue(true, 6);

			}		
		}

		private void panel8_Click(object sender, System.EventArgs e)
		{
			SoundPlayer.PlaySound("Tap.wav");
			if(m_strCurrentWord.Length == 0)
				return;

			Boolean bUsed = (Boolean)m_bUsedArray.GetValue(7);

			if(!bUsed)
			{
				labelOutput.Text += m_strCurrentWord[7];
				Bitmap bmp = ImageLoader.LoadBitmap("blank.jpg");
				m_bmpPanelBitmaps.SetValue(bmp, 7);
				panel8.Invalidate();
				m_bUsedArray.SetValue(true, 7);

			}		
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Starting the game from Load means the first word loads, and the loading form shows,
			// as the main window opens.
			StartNewGame();
		}
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		private void panelResult_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Bitmap bmpResult;
			
			// A new Bitmap starts fully transparent, so the -1 state draws nothing visible.
			if(m_iResult == -1)
			{
				bmpResult = new Bitmap(100, 50);
			}
			else if(m_iResult == 1)
			{
				bmpResult = ImageLoader.LoadBitmap("correct.png");
			}
			else	if(m_iResult == 2)
			{
				bmpResult = ImageLoader.LoadBitmap("tryagain.png");
			}
			else
			{
				bmpResult = ImageLoader.LoadBitmap("alreadyfound.png");
			}

			Graphics g = e.Graphics;
			g.DrawImage(bmpResult, 0,0);
			// Every result bitmap, including the empty one, is created for this paint and disposed
			// after drawing.
			bmpResult.Dispose();
		}
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		private void menuItemOptions_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until that dialog closes; then the main form is re-enabled and
			// shown again.
			this.Enabled = false;
            formWordLoading.ShowDialog();
			System.Windows.Forms.Application.DoEvents();
			this.Enabled = true;
			this.Visible = true;
			System.Windows.Forms.Application.DoEvents();
		}
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		private void menuItemAmateur_Click(object sender, System.EventArgs e)
		{
			// The three level items act as radio choices: exactly one is checked after any of
			// these handlers runs.
			menuItemAmateur.Checked = true;
			menuItemPro.Checked = false;
			menuItemChampion.Checked = false;
			m_iDifficultyLevel = 1;
	
		}
		//---------------------------------------------------------------------------------------------
		private void menuItemPro_Click(object sender, System.EventArgs e)
		{
			menuItemAmateur.Checked = false;
			menuItemPro.Checked = true;
			menuItemChampion.Checked = false;
			m_iDifficultyLevel = 2;
		}
		//---------------------------------------------------------------------------------------------
		private void menuItemChampion_Click(object sender, System.EventArgs e)
		{
			menuItemAmateur.Checked = false;
			menuItemPro.Checked = false;
			menuItemChampion.Checked = true;
			m_iDifficultyLevel = 3;
		}
		//---------------------------------------------------------------------------------------------
		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Runs once per 1000 ms tick while the timer is enabled.
			CheckTime();
		}
		//---------------------------------------------------------------------------------------------
		private void CheckTime()
		{
			// Starting from 57, the 57th tick brings the count to 0 and the 58th tick stops the
			// timer and ends the game.
			if(m_iRemainingTime == 0)
			{
				this.timer.Enabled = false;
				this.progressBarTimer.Value = 0;
				EndGame();
			}
			else
			{
				m_iRemainingTime--;
				this.progressBarTimer.Value = this.m_iRemainingTime;
			}
		}
		//---------------------------------------------------------------------------------------------
		public void EndGame()
		{
            // Plays the sound, blanks the letters and shows the answer. Each DoEvents lets the
            // screen paint before Thread.Sleep blocks the UI thread for five seconds.
            SoundPlayer.PlaySound("GameOver.wav");
            RefreshPanels();
			labelOutput.Text = m_strOriginalRandomWord.ToUpper();
			System.Windows.Forms.Application.DoEvents();
			System.Threading.Thread.Sleep(5000);
			this.Enabled = false;
            formGameOver.Show();
			System.Windows.Forms.Application.DoEvents();
			System.Threading.Thread.Sleep(5000);
			// Clearing the word, labels and result image leaves the board idle. Only New Game or a
			// new Load starts play again.
			m_strCurrentWord = "";
			labelOutput.Text = "";
			labelTargetCount.Text = "";
			labelLevel.Text = "";
			RefreshPanels();
			m_iResult  = -1;
			panelResult.Invalidate();
			this.Enabled = true;
			this.Visible = true;
            formGameOver.Hide();
			System.Windows.Forms.Application.DoEvents();
		}
		//---------------------------------------------------------------------------------------------
		private void menuItemHelp_Click(object sender, System.EventArgs e)
		{
			// The countdown pauses while the modal help is open. Restoring the saved state keeps a
			// timer that EndGame stopped from restarting.
			bool bTimerWasEnabled = this.timer.Enabled;
			this.timer.Enabled = false;
			formHelp = new HelpForm();

			formHelp.ShowDialog();
			formHelp.Dispose();
			this.timer.Enabled = bTimerWasEnabled;
		}
		//---------------------------------------------------------------------------------------------
		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			bool bTimerWasEnabled = this.timer.Enabled;
			this.timer.Enabled = false;
			formAbout = new AboutForm();
            formAbout.ShowDialog();
            formAbout.Dispose();
			this.timer.Enabled = bTimerWasEnabled;
		}

		private void menuItemSound_Click(object sender, System.EventArgs e)
		{
			// The field and the menu check mark are toggled separately, and then the new field
			// value is passed to SoundPlayer.
			if (m_bEnableSound == true)
				m_bEnableSound = false;
			else
				m_bEnableSound = true;

            if (menuItemSound.Checked == true)
                menuItemSound.Checked = false;
            else
                menuItemSound.Checked = true;

			SoundPlayer.setSoundFlag(m_bEnableSound); 
		}
	}
}
