/*
 * Keeps a top-ten list of name and score pairs in PlayerPrefs under the keys "HighScore{n}score"
 * and "HighScore{n}name", where n runs from 1 to 10, and prints the stored list on Start. Reading
 * stops at the first missing score key, so the entries must stay packed from slot 1. SaveHighScore
 * reloads the list, puts the new entry before the first strictly lower score, appends it if there
 * is room, and writes back at most ten entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScore : MonoBehaviour {

	private List<Scores> _scores;

	// Use this for initialization
	void Start () {
	
		_scores = GetHighScore();
		for(int i =0; i < _scores.Count; i++)
		{
			print ("Name: " + _scores[i].name + "           Score: " +_scores[i].score);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SaveHighScore(string name, int score)
	{
		List<Scores> _tempscores = new List<Scores>();

		int index = 1;
		while(index <=10 && PlayerPrefs.HasKey("HighScore" + index + "score"))
		{
			Scores _tempscore = new Scores();
			_tempscore.score = PlayerPrefs.GetInt("HighScore" + index + "score");
			_tempscore.name = PlayerPrefs.GetString("HighScore" + index + "name");
			_tempscores.Add(_tempscore);
			index++;
		}


		if(_tempscores.Count == 0)
		{
			Scores _tempscore = new Scores();
			_tempscore.name = name;
			_tempscore.score = score;
			_tempscores.Add (_tempscore);

		}else
		{
			bool inserted = false;
			index = 1;
			do
			{

				// Strict comparison puts ties after the older entry: with 50,30 stored, a new 30
				// passes both and is appended third.
				if(score > _tempscores[index -1].score)
				{
					Scores _newscore = new Scores();
					_newscore.name = name;
					_newscore.score = score;
					_tempscores.Insert(index -1, _newscore);
					inserted = true;
					break;
				}
				index++;
			}while(index <= _tempscores.Count && index <=10);

			// A full list whose lowest entry is not beaten leaves the new score out.
			if(!inserted && _tempscores.Count < 10)
			{
				Scores _newscore = new Scores();
				_newscore.name = name;
				_newscore.score = score;
				_tempscores.Add(_newscore);
			}
		}

		// Inserting into a full list gives eleven entries, and this loop writes only ten, so the
		// lowest falls off. The list is never empty here.
		index = 1;
		do
		{
			PlayerPrefs.SetString("HighScore" + index + "name", _tempscores[index -1].name);
			PlayerPrefs.SetInt("HighScore" + index + "score", _tempscores[index -1].score);
			index++;
		}while(index <=10 && index <= _tempscores.Count);
			
	}

	private List<Scores> GetHighScore()
	{
		List<Scores> scores = new List<Scores>();
		int index = 1;
		// A gap ends the read, so any slots stored after it are ignored.
		while(index <=10 && PlayerPrefs.HasKey("HighScore" + index + "score"))
		{
			Scores _tempscore = new Scores();
			_tempscore.score = PlayerPrefs.GetInt("HighScore" + index + "score");
			_tempscore.name = PlayerPrefs.GetString("HighScore" + index + "name");
			scores.Add(_tempscore);
			index++;
		}


		return scores;

	}

	void OnGUI () 
	{
	}


}
class Scores
{
	public int score;
	public string name;

}
