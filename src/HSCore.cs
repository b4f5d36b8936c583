/*
 * Talks to the leaderboard server at URL. Each call starts a WWW request, and Update polls it and
 * hands the answer to GameCore: GetConection sets has_connection from whether the server
 * answers, GetScores puts the top ten, as name\nscore\n pairs, into hs_str. AddScore posts a
 * finished game; AddCount counts the launches in PlayerPrefs "hits", which that post sends along.
 */
using UnityEngine;

public class HSCore : MonoBehaviour {
	public static string URL = "http://localhost:8080/";

	private WWW connection;
	private WWW scores;

	void Update() {
		if(connection != null && connection.isDone) {
			GameCore.has_connection = connection.error == null;
			connection = null;
		}
		if(scores != null && scores.isDone) {
			if(scores.error == null) {
				GameCore.hs_str = scores.text;
			}
			scores = null;
		}
	}

	public void GetConection() {
		connection = new WWW(URL + "connect");
	}

	public void GetScores() {
		scores = new WWW(URL + "scores");
	}

	public void AddScore(string name, int score, string mode, int level, int time, int hits, int round) {
		WWWForm form = new WWWForm();
		form.AddField("name", name);
		form.AddField("score", score);
		form.AddField("mode", mode);
		form.AddField("level", level);
		form.AddField("time", time);
		form.AddField("hits", hits);
		form.AddField("round", round);
		new WWW(URL + "add", form);
	}

	public void AddCount() {
		PlayerPrefs.SetInt("hits", PlayerPrefs.GetInt("hits") + 1);
	}
}
