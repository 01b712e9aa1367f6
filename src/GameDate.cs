/*
 * Keeps a static list of up to eight score-and-date records, saved in PlayerPrefs as one string of
 * "score,date;" entries. readHistoryScore rebuilds the list from that string. saveHistoryScore
 * adds an entry, sorts by score from highest to lowest, trims to eight and writes the whole list
 * back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameDate
{
	public static List<Paiming> scoreHistroy = new List<Paiming> ();
	public static void readHistoryScore ()
	{
		scoreHistroy.Clear ();
		List<string> list = new List<string> ();

		string[] strarray;
		string readScr = PlayerPrefs.GetString ("RollerBall_scoreHistroy", "");
		if (readScr!= "")
		{
			if (readScr.Contains (";"))
			{
				strarray = readScr.Split (';');
				// A trailing ';' leaves an empty last piece, which this skips. For example,
				// "120,a;90,b;" gives two entries.
				for (int i = 0; i < strarray.Length - 1; i++) {
					list.Add (strarray [i]);
				}
				for (int i = 0; i < list.Count; i++) {
					Paiming pm = new Paiming();
					pm.Score = int.Parse(list[i].Split(',')[0]);
					pm.Date = list [i].Split (',') [1];
					scoreHistroy.Add (pm);
				}
			} 
			else {
				Paiming pm = new Paiming ();
				int score;
				if(Int32.TryParse(readScr.Split (',')[0], out score)){
					pm.Score = score;
					pm.Date = readScr.Split (',')[1];
					scoreHistroy.Add (pm);
				}

			}


		} 
	}

	public static void saveHistoryScore(int score, string date)
	{
		Paiming pm = new Paiming ();
		pm.Score = score;
		pm.Date = date;
		scoreHistroy.Add (pm);
		// Swaps whenever a later score is strictly higher, so equal scores keep their relative
		// order. For example, 50, 90, 70 becomes 90, 70, 50.
		for (int i = 0; i < scoreHistroy.Count - 1; i++) {
			for (int j = i + 1; j < scoreHistroy.Count; j++) {
				if (scoreHistroy [i].Score < scoreHistroy [j].Score) {
					Paiming p = scoreHistroy [j];
					scoreHistroy [j] = scoreHistroy [i];
					scoreHistroy [i] = p;
				}
			}
		}
		if (scoreHistroy.Count > 8) {
			scoreHistroy.RemoveRange (8, scoreHistroy.Count - 8);
		}

		string save = "";
		foreach(Paiming paimin in scoreHistroy){

			save = save +paimin.Score.ToString() + "," + paimin.Date + ";";
		}
		PlayerPrefs.SetString ("RollerBall_scoreHistroy", save);
	}
}

/// <summary>
/// Holds one leaderboard entry. The date is kept as plain text.
/// </summary>
public class Paiming
{
	private int score;
	private string date;

	public int Score {
		get{ 
		return score;
		}
		set{ 
			score = value;
		}
	}

	public string Date {
		get{ 
			return date;
		}
		set{ 
			date = value;
		}
	}
}
