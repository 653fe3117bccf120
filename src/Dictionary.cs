using System;
using System.Collections;
using System.IO;

namespace Dejumble
{
	/// <summary>
	/// The game's words: Debian's word list (package wamerican), read from the program's folder.
	/// Only words of lower-case letters a to z, from three letters up to the tile count, are kept.
	/// </summary>
	public class Dictionary
	{
		ArrayList m_aWords = new ArrayList();
		ArrayList m_aPossibleWords = new ArrayList();
		Array m_bUsedArray = new Boolean[0];
		Random m_oRandom = new Random();
		//---------------------------------------------------------------------------------------------
		public Dictionary(int iMaxLength)
		{
			string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "american-english");
			foreach(string line in File.ReadAllLines(fileName))
			{
				if(line.Length >= 3 && line.Length <= iMaxLength && IsLowerCaseWord(line))
					m_aWords.Add(line);
			}
		}
		//---------------------------------------------------------------------------------------------
		private static bool IsLowerCaseWord(string word)
		{
			foreach(char c in word)
			{
				if(c < 'a' || c > 'z')
					return false;
			}
			return true;
		}
		//---------------------------------------------------------------------------------------------
		public string GetRandomWord(int iLength, bool bUpperCase)
		{
			ArrayList aCandidates = new ArrayList();
			foreach(string word in m_aWords)
			{
				if(word.Length == iLength)
					aCandidates.Add(word);
			}
			string strWord = (string)aCandidates[m_oRandom.Next(aCandidates.Count)];
			return bUpperCase ? strWord.ToUpper() : strWord;
		}
		//---------------------------------------------------------------------------------------------
		public string ScrambleWord(string word)
		{
			char[] aryChars = word.ToCharArray();
			for(int i = aryChars.Length - 1; i > 0; i--)
			{
				int j = m_oRandom.Next(i + 1);
				char c = aryChars[i];
				aryChars[i] = aryChars[j];
				aryChars[j] = c;
			}
			return new string(aryChars);
		}
		//---------------------------------------------------------------------------------------------
		/// <summary>
		/// Makes every kept word that the letters spell, each letter used no more often than it
		/// stands in them, the current list, none of it used yet, and returns their count.
		/// </summary>
		public int FindPossibleWords(string letters)
		{
			int[] aLetterCounts = CountLetters(letters);
			m_aPossibleWords = new ArrayList();
			foreach(string word in m_aWords)
			{
				int[] aWordCounts = CountLetters(word);
				bool bSpelled = true;
				for(int i=0; i<26 && bSpelled; i++)
				{
					bSpelled = aWordCounts[i] <= aLetterCounts[i];
				}
				if(bSpelled)
					m_aPossibleWords.Add(word);
			}
			m_bUsedArray = new Boolean[m_aPossibleWords.Count];
			return m_aPossibleWords.Count;
		}
		//---------------------------------------------------------------------------------------------
		private static int[] CountLetters(string word)
		{
			int[] aCounts = new int[26];
			foreach(char c in word.ToLower())
			{
				if(c >= 'a' && c <= 'z')
					aCounts[c - 'a']++;
			}
			return aCounts;
		}
		//---------------------------------------------------------------------------------------------
		public int CountPossibleWordsLetters()
		{
			int iTotal = 0;
			foreach(string word in m_aPossibleWords)
			{
				iTotal += word.Length;
			}
			return iTotal;
		}
		//---------------------------------------------------------------------------------------------
		/// <summary>
		/// The word's index in the current list, -1 when it is not there or is marked used.
		/// </summary>
		public int FindWord(string word)
		{
			int iIndex = m_aPossibleWords.IndexOf(word);
			if(iIndex != -1 && (bool)m_bUsedArray.GetValue(iIndex))
				return -1;
			return iIndex;
		}
		//---------------------------------------------------------------------------------------------
		public void MarkWordAsUsed(int iIndex)
		{
			m_bUsedArray.SetValue(true, iIndex);
		}
	}
}
