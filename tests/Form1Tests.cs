/*
 * Drives the game window through reflection, reading and setting its private fields and invoking
 * its private handlers directly with the form as sender, so no real mouse or menu input is needed.
 * Dialogs that the handlers open modally are closed by a timer that fires inside their own message
 * loop, which lets the blocked handler return. Parallel runs are off for the assembly because the
 * tests share SoundPlayer's static sound flag and Application.OpenForms. The dictionary tests load
 * the word list on their own, with no window.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dejumble.Tests
{
	/// <summary>
	/// Drives Form1 as the program joins it: showing the window loads the first word, and the
	/// private handlers are called as their tiles, menu items and timer call them.
	/// </summary>
	public class Form1Tests
	{
		/// <summary>
		/// Flags used to look up one instance's non-public fields and handlers.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		//---------------------------------------------------------------------------------------------
		static Form1 StartGame()
		{
			Form1 form = new Form1();
			// Showing, not constructing, deals the first word; the target test relies on this by
			// never showing its form.
			form.Show();
			return form;
		}

		static void Handle(Form1 form, string handler)
		{
			// An unknown name makes GetMethod return null, so Invoke throws
			// NullReferenceException; an exception inside the handler arrives wrapped in
			// TargetInvocationException.
			typeof(Form1).GetMethod(handler, Private).Invoke(form, new object[] { form, EventArgs.Empty });
		}

		static T Get<T>(Form1 form, string field)
		{
			// A T that does not match the field's type throws InvalidCastException, e.g. Get<long>
			// on an int field.
			return (T)typeof(Form1).GetField(field, Private).GetValue(form);
		}

		static void Set(Form1 form, string field, object value)
		{
			typeof(Form1).GetField(field, Private).SetValue(form, value);
		}

		static string Text(Form1 form, string label)
		{
			return Get<Label>(form, label).Text;
		}

		static void Submit(Form1 form, string word)
		{
			// Writes the word straight into the output label instead of clicking tiles, so any
			// string can be submitted, even one not on the tiles such as "QZXV".
			Get<Label>(form, "labelOutput").Text = word;
			Handle(form, "panelSubmit_Click");
		}

		static string Sorted(string word)
		{
			char[] aryChars = word.ToCharArray();
			// Sorting puts anagrams into one order, e.g. "TAC" and "CAT" both give "ACT", so two
			// strings compare equal when they hold the same letters.
			Array.Sort(aryChars);
			return new string(aryChars);
		}

		/// <summary>
		/// Once a modal loop runs, hands the open dialog of type T to inspect, then closes it.
		/// </summary>
		static void WhenShown<T>(Action<T> inspect) where T : Form
		{
			// A Windows Forms timer ticks only while a message loop runs, so here it fires inside
			// the dialog's ShowDialog loop and keeps retrying every 50 ms until a shown T exists.
			Timer closer = new Timer();
			closer.Interval = 50;
			closer.Tick += delegate
			{
				foreach(Form open in Application.OpenForms)
				{
					T dialog = open as T;
					// Skips a T that exists but is hidden.
					if(dialog != null && dialog.Visible)
					{
						// Disposed first so no later tick can act on this dialog again or on
						// another one.
						closer.Dispose();
						inspect(dialog);
						// Closing ends the modal loop, so the handler that opened the dialog can
						// return.
						dialog.Close();
						return;
					}
				}
			};
			closer.Start();
		}
		//---------------------------------------------------------------------------------------------
		[Fact]
		public void StartingDealsAScrambledWordAndStartsTheClock()
		{
			// Created without showing, so the handler below is attached before the first word is
			// loaded.
			Form1 form = new Form1();
			Form loading = Get<Form>(form, "formWordLoading");
			bool bLoadingShown = false;
			// The or keeps true once seen, because the notice is hidden again before Show returns.
			loading.VisibleChanged += delegate { bLoadingShown |= loading.Visible; };
			using(form)
			{
				form.Show();
				string word = Get<string>(form, "m_strOriginalRandomWord");
				string tiles = Get<string>(form, "m_strCurrentWord");
				Assert.True(bLoadingShown);
				Assert.False(loading.Visible);
				Assert.Equal(8, word.Length);
				Assert.Equal(word.ToLower(), word);
				// The tiles hold the word's letters in upper case, in some order.
				Assert.Equal(Sorted(word.ToUpper()), Sorted(tiles));
				Bitmap[] letters = Get<Bitmap[]>(form, "m_bmpAlphabetBitmaps");
				Bitmap[] shown = Get<Bitmap[]>(form, "m_bmpPanelBitmaps");
				for(int i=0; i<8; i++)
					Assert.Same(letters[tiles[i] - 'A'], shown[i]);
				Assert.Equal("1", Text(form, "labelLevel"));
				Assert.Equal(Get<int>(form, "m_iTargetPoints").ToString(), Text(form, "labelTargetCount"));

				ProgressBar bar = Get<ProgressBar>(form, "progressBarTimer");
				Assert.True(bar.Value > 0);
				Assert.Equal(bar.Maximum, bar.Value);
				Assert.True(Get<Timer>(form, "timer").Enabled);
				Handle(form, "timer_Tick");
				// One tick takes one off the bar, which starts at its maximum.
				Assert.Equal(bar.Maximum - 1, bar.Value);
			}
		}

		[Fact]
		public void EachTileAddsItsOwnLetterOnceAndEmpties()
		{
			using(Form1 form = StartGame())
			{
				string tiles = Get<string>(form, "m_strCurrentWord");
				Bitmap[] letters = Get<Bitmap[]>(form, "m_bmpAlphabetBitmaps");
				Bitmap[] shown = Get<Bitmap[]>(form, "m_bmpPanelBitmaps");
				for(int i=1; i<=8; i++)
					Handle(form, "panel" + i + "_Click");
				// A second click on a tile already used adds nothing, so the output equals the
				// tiles in order.
				Handle(form, "panel1_Click");

				Assert.Equal(tiles, Text(form, "labelOutput"));
				for(int i=0; i<8; i++)
					Assert.NotSame(letters[tiles[i] - 'A'], shown[i]);
			}
		}

		[Fact]
		public void SubmittingScoresAWordOnceAndPutsTheTilesBack()
		{
			using(Form1 form = StartGame())
			{
				string word = Get<string>(form, "m_strOriginalRandomWord").ToUpper();
				Set(form, "m_iTargetPoints", 100);
				Handle(form, "panel1_Click");
				Submit(form, word);

				Assert.Equal(1, Get<int>(form, "m_iResult"));
				// The eight-letter word takes twice its length off, 100 - 2 * 8 = 84, and earns 8
				// * 10 = 80 points.
				Assert.Equal("84", Text(form, "labelTargetCount"));
				Assert.Equal("80", Text(form, "labelPointsValue"));
				Assert.Equal("", Text(form, "labelOutput"));
				// The earlier click on tile 1 was undone, so all tiles are available again.
				Assert.DoesNotContain(true, Get<bool[]>(form, "m_bUsedArray"));
				string tiles = Get<string>(form, "m_strCurrentWord");
				Assert.Same(Get<Bitmap[]>(form, "m_bmpAlphabetBitmaps")[tiles[0] - 'A'], Get<Bitmap[]>(form, "m_bmpPanelBitmaps")[0]);

				foreach(string again in new string[] { word, "QZXV" })
				{
					// Reset so each assertion sees only the value this submission set.
					Set(form, "m_iResult", -1);
					Submit(form, again);
					Assert.Equal(2, Get<int>(form, "m_iResult"));
				}
				Set(form, "m_iResult", -1);
				Submit(form, "");
				// An empty submission leaves the result and scores untouched.
				Assert.Equal(-1, Get<int>(form, "m_iResult"));
				Assert.Equal("84", Text(form, "labelTargetCount"));
				Assert.Equal("80", Text(form, "labelPointsValue"));
			}
		}

		[Fact]
		public void ShortWordsTakeTheirLengthOffTheTargetAndLongerOnesTwice()
		{
			using(Form1 form = StartGame())
			{
				Get<Dictionary>(form, "m_Dictionary").FindPossibleWords("painters");
				// Forces a known word list and tile set, so the submitted words can be valid.
				Set(form, "m_strCurrentWord", "PAINTERS");
				Set(form, "m_iTargetPoints", 50);
				// Three letters count once: 50 - 3 = 47.
				Submit(form, "ANT");
				Assert.Equal("47", Text(form, "labelTargetCount"));
				// Four letters count twice: 47 - 8 = 39; points are 30 + 40 = 70.
				Submit(form, "PAIN");
				Assert.Equal("39", Text(form, "labelTargetCount"));
				Assert.Equal("70", Text(form, "labelPointsValue"));
			}
		}

		[Fact]
		public void ReachingZeroShowsTheResultsThenDealsTheNextLevel()
		{
			using(Form1 form = StartGame())
			{
				string word = Get<string>(form, "m_strOriginalRandomWord").ToUpper();
				int iPossible = Get<int>(form, "m_iPossibleWords");
				// Read before submitting; the results show this bar value as the time bonus.
				int iBonus = Get<ProgressBar>(form, "progressBarTimer").Value;
				// 16 = 2 * 8, so the whole word brings the target exactly to zero.
				Set(form, "m_iTargetPoints", 16);
				string results = null;
				// Set up before submitting, because the results dialog blocks Submit until it
				// closes.
				WhenShown<formResult>(delegate(formResult dialog) { results = dialog.Controls["labelResults"].Text; });
				Submit(form, word);

				Assert.True(Get<Form>(form, "formResults").IsDisposed);
				Assert.Equal("The word: " + word + "\nWords found: 1 of " + iPossible + "\nPoints: 80\nTime bonus: " + iBonus, results);
				Assert.Equal((80 + iBonus).ToString(), Text(form, "labelPointsValue"));
				Assert.Equal("2", Text(form, "labelLevel"));
				// The new level begins with its found count reset.
				Assert.Equal(0, Get<int>(form, "m_iWordsFound"));
				Assert.Equal(8, Get<string>(form, "m_strCurrentWord").Length);
				Assert.True(Get<Timer>(form, "timer").Enabled);
			}
		}

		[Fact]
		public void RunningOutOfTimeRevealsTheWordThenLocksTheTiles()
		{
			using(Form1 form = StartGame())
			{
				string word = Get<string>(form, "m_strOriginalRandomWord").ToUpper();
				Form gameOver = Get<Form>(form, "formGameOver");
				string revealed = null;
				// Captured while the notice is visible, since it is hidden again before timer_Tick
				// returns.
				gameOver.VisibleChanged += delegate { if(gameOver.Visible) revealed = Text(form, "labelOutput"); };
				// With no time left, the next tick ends the game.
				Set(form, "m_iRemainingTime", 0);
				Handle(form, "timer_Tick");

				Assert.Equal(word, revealed);
				Assert.False(gameOver.Visible);
				Assert.False(Get<Timer>(form, "timer").Enabled);
				Assert.Equal("", Text(form, "labelLevel"));
				Handle(form, "panel1_Click");
				// After the game ends, a tile click adds nothing.
				Assert.Equal("", Text(form, "labelOutput"));
			}
		}

		[Fact]
		public void NewGameStartsAgainAtLevelOne()
		{
			using(Form1 form = StartGame())
			{
				Set(form, "m_iLevel", 4);
				Set(form, "m_iPointsEarned", 300);
				// An empty current word shows that New Game deals a fresh one rather than keeping
				// the state.
				Set(form, "m_strCurrentWord", "");
				Handle(form, "menuItemNewGame_Click");

				Assert.Equal("1", Text(form, "labelLevel"));
				Assert.Equal("0", Text(form, "labelPointsValue"));
				Assert.Equal(8, Get<string>(form, "m_strCurrentWord").Length);
			}
		}

		[Fact]
		public void DifficultyChecksOneItemAndSetsTheNextWordsTime()
		{
			using(Form1 form = StartGame())
			{
				string[] items = { "menuItemAmateur", "menuItemPro", "menuItemChampion" };
				ProgressBar bar = Get<ProgressBar>(form, "progressBarTimer");
				for(int i=2; i>=0; i--)
				{
					Handle(form, items[i] + "_Click");
					for(int j=0; j<3; j++)
						Assert.Equal(i == j, Get<MenuItem>(form, items[j]).Checked);
					Handle(form, "menuItemNewGame_Click");
					// Amateur, Pro and Champion give four, three and two time units per target
					// point; the time applies only once New Game deals the next word.
					Assert.Equal(int.Parse(Text(form, "labelTargetCount")) * (4 - i), bar.Maximum);
				}
			}
		}

		[Fact]
		public void TargetIsAShareOfThePossibleLettersFromTenUpToAll()
		{
			// Never shown, so no word is dealt and only the computation runs.
			using(Form1 form = new Form1())
			{
				int iTarget = 0, iTime = 0;
				Set(form, "m_iDifficultyLevel", 2);
				Set(form, "m_iLevel", 5);
				form.ComputeTargetWordsAndTime(ref iTarget, ref iTime, 200);
				Assert.Equal(40, iTarget);
				// Difficulty 2, level 5, 200 letters: target 40, time 40 * 3 = 120.
				Assert.Equal(120, iTime);

				Set(form, "m_iDifficultyLevel", 1);
				Set(form, "m_iLevel", 1);
				form.ComputeTargetWordsAndTime(ref iTarget, ref iTime, 100);
				Assert.Equal(10, iTarget);
				// Difficulty 1, level 1, 100 letters: target 10, time 10 * 4 = 40.
				Assert.Equal(40, iTime);

				Set(form, "m_iDifficultyLevel", 3);
				Set(form, "m_iLevel", 50);
				form.ComputeTargetWordsAndTime(ref iTarget, ref iTime, 300);
				Assert.Equal(300, iTarget);
				// Difficulty 3, level 50, 300 letters: the target stops at all 300 letters, time
				// 300 * 2 = 600.
				Assert.Equal(600, iTime);
			}
		}

		[Fact]
		public void SoundMenuTogglesTheCheckAndSilencesThePlayer()
		{
			using(Form1 form = StartGame())
			{
				// No path holds a NUL, so playing this name throws at once: a call that returns
				// quietly has played nothing.
				Assert.Throws<ArgumentException>(delegate { SoundPlayer.PlaySound("\0"); });
				Handle(form, "menuItemSound_Click");
				Assert.False(Get<MenuItem>(form, "menuItemSound").Checked);
				// Returns without error because the flag is now off.
				SoundPlayer.PlaySound("\0");
				// A tile click with the sound off must still work.
				Handle(form, "panel1_Click");

				// Turned back on because the flag is static and later tests share it.
				Handle(form, "menuItemSound_Click");
				Assert.True(Get<MenuItem>(form, "menuItemSound").Checked);
				Assert.Throws<ArgumentException>(delegate { SoundPlayer.PlaySound("\0"); });
			}
		}

		/// <summary>
		/// Opens the dialog T through the handler, closes it, and tells whether the clock ran while
		/// it was open.
		/// </summary>
		static bool ClockRanWhileOpen<T>(Form1 form, string handler) where T : Form
		{
			Timer timer = Get<Timer>(form, "timer");
			bool bRunning = true;
			// Reads the clock's state from inside the dialog's modal loop.
			WhenShown<T>(delegate { bRunning = timer.Enabled; });
			Handle(form, handler);
			return bRunning;
		}

		[Fact]
		public void HelpPausesTheClockWhileOpenAndLeavesItAsItWas()
		{
			using(Form1 form = StartGame())
			{
				Timer timer = Get<Timer>(form, "timer");
				// The clock is stopped while Help is open and running again once it closes.
				Assert.False(ClockRanWhileOpen<HelpForm>(form, "menuItemHelp_Click"));
				Assert.True(timer.Enabled);
				Assert.True(Get<Form>(form, "formHelp").IsDisposed);

				timer.Enabled = false;
				ClockRanWhileOpen<HelpForm>(form, "menuItemHelp_Click");
				// A clock that was already stopped stays stopped after Help closes.
				Assert.False(timer.Enabled);
			}
		}

		[Fact]
		public void AboutPausesTheClockWhileOpen()
		{
			using(Form1 form = StartGame())
			{
				Assert.False(ClockRanWhileOpen<AboutForm>(form, "menuItemAbout_Click"));
				Assert.True(Get<Timer>(form, "timer").Enabled);
				// The About dialog is disposed once it closes.
				Assert.True(Get<Form>(form, "formAbout").IsDisposed);
			}
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			Form1 form = StartGame();
			Handle(form, "menuItemExit_Click");
			// Closing a form shown without ShowDialog disposes it, so no using block is needed.
			Assert.True(form.IsDisposed);
		}
	}
	//---------------------------------------------------------------------------------------------
	public class DictionaryTests
	{
		[Fact]
		public void PossibleWordsAreLowerCaseFromThreeLettersAndUseEachLetterAsOftenAsItStands()
		{
			// Keeps list words of three to eight lower-case letters.
			Dictionary dictionary = new Dictionary(8);
			// Of the list's words in c, a and t, "tat" needs a second t, "ACT" is upper case and
			// "at" is too short: "act" and "cat" remain.
			Assert.Equal(2, dictionary.FindPossibleWords("cat"));
			// "act" and "cat" hold 3 + 3 = 6 letters.
			Assert.Equal(6, dictionary.CountPossibleWordsLetters());
			// "tat" is not in the current list.
			Assert.Equal(-1, dictionary.FindWord("tat"));
		}

		[Fact]
		public void AUsedWordIsNotFoundUntilTheNextList()
		{
			Dictionary dictionary = new Dictionary(8);
			dictionary.FindPossibleWords("cat");
			dictionary.MarkWordAsUsed(dictionary.FindWord("cat"));
			Assert.Equal(-1, dictionary.FindWord("cat"));
			// Each list entry has its own mark, so "act" is still found.
			Assert.NotEqual(-1, dictionary.FindWord("act"));
			dictionary.FindPossibleWords("cat");
			// A new list starts with no entries marked used.
			Assert.NotEqual(-1, dictionary.FindWord("cat"));
		}
	}
}
