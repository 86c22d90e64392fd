// Does Unity's part for the menu's scene: the inspector values, Start, then one line of standard input a frame.
using System;
using UnityEngine;

startUpSeeSharp menu = new startUpSeeSharp();
// Rects sit 120 apart and are 85 tall, so clicks at y 540, 660, 780 and 900 fall inside them in
// this order.
menu.continueStyleR = new Rect(250, 500, 300, 85);
menu.startGameR = new Rect(250, 620, 300, 85);
menu.rateUsR = new Rect(250, 740, 300, 85);
menu.quitStyleR = new Rect(250, 860, 300, 85);
menu.shieldLevel = 3;
menu.bombLevel = 5;
menu.bonusLevelInterval = 4;
HighScore highScore = new HighScore();
menu.SendMessage("Start");
highScore.SendMessage("Start");

string line;
// The loop ends once a level load or a quit was asked for, or input runs out, so no line after
// such a frame is read.
while (Application.loadedLevelName == null && !Application.quitCalled && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string verb = words.Length > 0 ? words[0] : "";
	// Click and key last one frame, and any other line clears them both.
	Input.click = verb == "click" ? new Vector3(int.Parse(words[1]), int.Parse(words[2]), 0) : null;
	Input.key = verb == "key" ? Enum.Parse<KeyCode>(words[1]) : KeyCode.None;
	if (verb == "score") highScore.SaveHighScore(words[1], int.Parse(words[2]));
	menu.SendMessage("Update");
	menu.SendMessage("OnGUI");
}
// Saved only after the loop, so what the run stored reaches PlayerPrefs.txt at its end.
PlayerPrefs.Save();
