// The start: loads MainMenu, then reads commands from standard input until it ends, running a frame after each.
using System;
using UnityEngine;

// The scene is only queued here; this first frame builds MainMenu before any command is read.
Application.LoadLevel("MainMenu");
Engine.Frame();
string line;
// Reading stops when standard input ends, as ReadLine then gives null.
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// When input comes from a file or pipe, each command is echoed so the output reads as a
	// transcript.
	if (Console.IsInputRedirected) Console.WriteLine("> " + line);
	if (words.Length == 2 && words[0] == "click") {
		Engine.Click(words[1]);
	} else if (words.Length >= 3 && words.Length <= 4 && words[0] == "send") {
		GameObject target = GameObject.Find(words[1]);
		if (target == null) Debug.Log(words[1] + " not found");
		else if (words.Length == 4) target.SendMessage(words[2], int.Parse(words[3]));
		else target.SendMessage(words[2]);
	} else if (words.Length == 2 && words[0] == "load") {
		Application.LoadLevel(words[1]);
	} else if (words.Length == 1 && words[0] == "show") {
		Engine.Show();
	} else {
		Console.WriteLine("Commands: click NAME | send OBJECT METHOD [INT] | load SCENE | show");
	}
	// A frame runs after every line, even an unknown one, so a scene load asked for by the command
	// takes effect before the next line is read.
	Engine.Frame();
}
