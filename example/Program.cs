/*
 * Runs the game scripts from the console without an engine. Main builds the menu and then reads
 * lines: a line of an object name and a message sends that message and prints the object's text,
 * sound and level, and any other line is played as one frame of the named keys, after which the
 * worker, the camera and the lit robots are printed. Menu and Level rebuild the stub scene from
 * nothing, and Frame drives it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static string levelFile;
	/// <summary>
	/// Counts the scene objects that have already been sent Start. Menu and Level reset it to 0
	/// because they clear the scene, and Frame advances it, so an object created during a frame
	/// gets Start on the next frame.
	/// </summary>
	static int started;

	public static void Main(string[] args)
	{
		levelFile = args[0];
		Menu();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			GameObject target = words.Length == 2 ? GameObject.Find(words[0]) : null;
			if (target != null)
			{
				target.SendMessage(words[1]);
				GUIText text = target.GetComponent<GUIText>();
				AudioSource audio = target.GetComponent<AudioSource>();
				Console.WriteLine("{0} {1} {2}, playing {3}, muted {4}, shot {5}, level {6}", words[0], text?.material.color, text?.fontSize, audio.isPlaying, audio.mute, audio.shot?.name, Application.loadedLevelName);
				// A handled message may have loaded a level, which in the stub only empties the
				// scene. An empty scene is then rebuilt, either as the menu or by reading the
				// level named as a file.
				if (GameObject.scene.Count == 0 && Application.loadedLevelName == "Menu")
					Menu();
				else if (GameObject.scene.Count == 0)
					Level(File.ReadAllText(Application.loadedLevelName));
				continue;
			}
			// Enum.Parse throws on a word that is not a KeyCode name, and this includes a two-word
			// line whose first word names no object. An empty line gives a frame with no keys
			// held.
			Frame(Array.ConvertAll(words, Enum.Parse<KeyCode>));
			GameObject player = GameObject.Find("Controller_Player");
			if (player == null)
				continue;
			string state = "worker " + player.transform.position + (player.GetComponent<Move_Ouvrier>().isAlive() ? " alive" : " dead") + ", camera " + GameObject.Find("Main Camera").transform.position;
			// The robot clones are both lit and named with a trailing ')'. The templates built by
			// Level are lit as well, but their names end in a digit.
			foreach (GameObject robot in GameObject.scene.FindAll(robot => robot.light != null && robot.name.EndsWith(")")))
				state += ", " + robot.name + " " + robot.transform.position + " " + robot.light.color;
			Console.WriteLine(state);
		}
	}

	public static void Menu()
	{
		GameObject.scene.Clear();
		started = 0;
		GameObject commencer = Text("Commencer", 50);
		commencer.AddComponent<Menu1>();
		Button(commencer, "commencer", levelFile);
		GameObject quitter = Text("Quitter", 50);
		quitter.AddComponent<Menu1>();
		quitter.AddComponent<Menu3>().AudioSource = new AudioClip { name = "quitter" };
		GameObject son = new GameObject("Son");
		son.AddComponent<AudioSource>();
		son.AddComponent<SoundControl>();
		son.AddComponent<test>();
	}

	public static void Level(string levelDesign)
	{
		GameObject.scene.Clear();
		started = 0;
		new GameObject("Controller_Game").AddComponent<Play_Game>().levelDesign = new TextAsset { text = levelDesign };
		foreach (char letter in "ABCDEFGH")
			new GameObject("Objet" + letter).transform.position = new Vector3(-10, 0, -10);
		// Makes one robot template for each distinct digit in the map. For example, a map holding
		// '1', '1' and '3' gives Controller_Robot01 and Controller_Robot03.
		foreach (char digit in levelDesign.Where(char.IsDigit).Distinct())
		{
			GameObject robot = new GameObject("Controller_Robot0" + digit);
			robot.transform.position = new Vector3(-10, 0, -10);
			Move_Robot move = robot.AddComponent<Move_Robot>();
			move.controller = robot.AddComponent<CharacterController>();
			move.anim = robot.AddComponent<Animation>();
			move.lamp = robot;
			robot.AddComponent<Light>();
		}
		GameObject player = new GameObject("Controller_Player");
		Move_Ouvrier ouvrier = player.AddComponent<Move_Ouvrier>();
		ouvrier.controller = player.AddComponent<CharacterController>();
		ouvrier.anim = player.AddComponent<Animation>();
		new GameObject("Exit");
		new GameObject("Main Camera").AddComponent<Move_Camera>();
		GameObject retour = Text("Retour", 25);
		retour.AddComponent<returntomenu>();
		Button(retour, "retour", "Menu");
	}

	static void Button(GameObject text, string clip, string level)
	{
		Menu2 menu2 = text.AddComponent<Menu2>();
		menu2.son = new AudioClip { name = clip };
		menu2.levelSuivant = level;
	}

	public static void Frame(params KeyCode[] keys)
	{
		Input.keys = keys;
		for (; started < GameObject.scene.Count; started++)
			GameObject.scene[started].SendMessage("Start");
		// ToArray takes a snapshot, so an Update that adds objects or clears the scene does not
		// break the loop.
		foreach (GameObject thing in GameObject.scene.ToArray())
			thing.SendMessage("Update");
		GameObject player = GameObject.Find("Controller_Player");
		foreach (GameObject robot in GameObject.scene.FindAll(robot => robot.GetComponent<Move_Robot>() != null))
		{
			// Stands in for physics: a robot whose squared distance to the worker is under 1 gets
			// OnTriggerEnter. In the menu there are no robots, so the missing player is never
			// read.
			if ((robot.transform.position - player.transform.position).sqrMagnitude < 1)
				robot.SendMessage("OnTriggerEnter", player.GetComponent<CharacterController>());
		}
	}

	static GameObject Text(string name, int fontSize)
	{
		GameObject text = new GameObject(name);
		text.AddComponent<GUIText>().fontSize = fontSize;
		text.AddComponent<AudioSource>();
		return text;
	}
}
