/*
 * Plays small levels through Program.Level and Program.Frame and checks the objects by name in the
 * shared static scene. Level writes each cell into a 40 by 40 map string, builds that map and runs
 * one frame so that Start has been sent. Each later frame is 0.02 s, unless a test changes
 * Time.deltaTime while the level is built and then sets it back.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	static GameObject worker
	{
		get { return GameObject.Find("Controller_Player"); }
	}

	/// <summary>
	/// Row 0 of the map is z = 39, so a cell lands at x + 40·(39 − z). For example, (3, 4) goes to
	/// 3 + 40·35 = 1403, and every other cell is '.'.
	/// </summary>
	static void Level(params (int x, int z, char letter)[] cells)
	{
		char[] map = new string('.', 1600).ToCharArray();
		foreach ((int x, int z, char letter) cell in cells)
			map[cell.x + 40 * (39 - cell.z)] = cell.letter;
		Program.Level(new string(map));
		Program.Frame();
	}

	static void Frames(int count)
	{
		for (int frame = 0; frame < count; frame++)
			Program.Frame();
	}

	static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void LevelCopiesItsObjectsAtTheirLetters()
	{
		// The test expects an upper-case letter to give an object facing +z and a lower-case
		// letter one facing +x. A digit gives a robot clone, '#' the worker and '@' the exit.
		Level((3, 4, 'B'), (5, 6, 'c'), (9, 10, '1'), (11, 12, '#'), (13, 14, '@'));
		Transform upper = GameObject.Find("ObjetB(Clone)").transform, lower = GameObject.Find("ObjetC(Clone)").transform;
		Assert.True(upper.position == new Vector3(3, 0, 4) && upper.forward == new Vector3(0, 0, 1));
		Assert.True(lower.position == new Vector3(5, 0, 6) && lower.forward == new Vector3(1, 0, 0));
		Assert.True(Position("Controller_Robot01(Clone)") == new Vector3(9, 0, 10));
		Assert.True(Position("Controller_Player") == new Vector3(11, 0, 12));
		Assert.True(Position("Exit") == new Vector3(13, 0, 14));
		Play_Game game = GameObject.Find("Controller_Game").GetComponent<Play_Game>();
		// Occupied cells count as obstacles, and so do cells outside 0..39.
		Assert.True(game.Obstacle(3, 4) && game.Obstacle(5, 6) && game.Obstacle(-1, 0) && game.Obstacle(0, 40));
		Assert.False(game.Obstacle(0, 0));
	}

	[Fact]
	public void WorkerWalksRunsTurnsAndStops()
	{
		Time.deltaTime = 1;
		Level((10, 10, '#'));
		Time.deltaTime = 0.02f;
		Animation anim = worker.GetComponent<Animation>();
		// The expected walking step is 1.8·1.8/50 = 0.0648. The running frame that follows adds
		// three times that, giving 4·0.0648 in all.
		Program.Frame(KeyCode.UpArrow);
		Assert.Equal("walk", anim.playing);
		Assert.True(worker.transform.position == new Vector3(10, 0, 10 + 1.8f * 1.8f / 50));
		Program.Frame(KeyCode.Space);
		Assert.Equal("run", anim.playing);
		Assert.True(worker.transform.position == new Vector3(10, 0, 10 + 4 * 1.8f * 1.8f / 50));
		Program.Frame(KeyCode.LeftArrow);
		// −0.087 is about −sin 5°, so one LeftArrow frame turns the worker about 5 degrees. The
		// next frame's RightArrow undoes the turn.
		Assert.Equal(-0.087f, worker.transform.forward.x, 3);
		Vector3 position = worker.transform.position;
		Program.Frame(KeyCode.RightArrow, KeyCode.DownArrow);
		Assert.True(worker.transform.forward == new Vector3(0, 0, 1));
		Assert.Equal("idle", anim.playing);
		Assert.True(worker.transform.position == position);
	}

	[Fact]
	public void KilledWorkerLiesDownThenPlaysItsPose()
	{
		Level((10, 10, '#'));
		Animation anim = worker.GetComponent<Animation>();
		worker.GetComponent<Move_Ouvrier>().Kill();
		Program.Frame(KeyCode.UpArrow);
		// A killed worker ignores the arrow key and lies on its side 1.25 lower. jump_pose then
		// lasts exactly ten frames.
		Assert.True(worker.transform.position == new Vector3(10, -1.25f, 10));
		Assert.True(worker.transform.up == new Vector3(-1, 0, 0));
		Assert.Equal("idle", anim.playing);
		for (int frame = 0; frame < 10; frame++)
		{
			Program.Frame();
			Assert.Equal("jump_pose", anim.playing);
		}
		Program.Frame();
		Assert.Equal("idle", anim.playing);
	}

	[Fact]
	public void RobotHuntsTheWorkerItSeesAndKillsHim()
	{
		Level((10, 10, '#'), (12, 10, '1'));
		GameObject robot = GameObject.Find("Controller_Robot01(Clone)");
		// Frame 1 is the one Level ran, so at frame n the robot has moved 0.08·n toward the
		// worker. Its light is blue for frames 2 and 3 and red from frame 4.
		for (int frame = 2; frame < 10; frame++)
		{
			Program.Frame();
			Assert.True(robot.transform.position == new Vector3(12 - frame * 0.08f, 0, 10));
			Assert.Equal(frame < 4 ? Color.blue : Color.red, robot.light.color);
		}
		// These are frames 10 to 13. At frame 12 the robot's squared distance is 1.08. At frame 13
		// the robot is at x = 10.96 and its squared distance is 0.92 < 1, so the contact check in
		// Frame kills the worker.
		Frames(4);
		Assert.False(worker.GetComponent<Move_Ouvrier>().isAlive());
		Vector3 position = robot.transform.position;
		Program.Frame();
		Assert.True(robot.transform.position == position);
	}

	[Fact]
	public void RobotNeitherSeesNorWalksThroughWalls()
	{
		Time.deltaTime = 0.3f;
		// Robot 3 has the wall 'b' at (12, 12) between it and the worker and must not move. Robot
		// 1 must end with z rounding to 13.
		Level((10, 12, '#'), (10, 14, 'B'), (10, 8, '1'), (12, 12, 'b'), (14, 12, '3'));
		Time.deltaTime = 0.02f;
		Program.Frame(KeyCode.Space);
		Frames(80);
		Assert.True(Position("Controller_Robot03(Clone)") == new Vector3(14, 0, 12));
		Assert.Equal(13, Mathf.Round(Position("Controller_Robot01(Clone)").z));
	}

	[Fact]
	public void CameraFollowsTheWorkerThenLooksDownOnHim()
	{
		Level((10, 10, '#'));
		Transform camera = GameObject.Find("Main Camera").transform;
		// The camera starts 2.5 above the worker and 1.25 behind, tilted down about 20° (sin 20° ≈
		// 0.342). After Kill it is 0.25 above and one unit toward −x, looking straight down.
		Assert.True(camera.position == new Vector3(10, 2.5f, 8.75f));
		Assert.Equal(-0.342f, camera.forward.y, 3);
		worker.GetComponent<Move_Ouvrier>().Kill();
		Program.Frame();
		Assert.True(camera.position == new Vector3(9, 0.25f, 10));
		Assert.True(camera.forward == new Vector3(0, -1, 0));
	}

	[Fact]
	public void MenuTextsLightUpUnderTheMouse()
	{
		Program.Menu();
		Hover("Commencer", 60, 50);
		Level();
		Hover("Retour", 30, 25);
	}

	/// <summary>
	/// Entering turns the text green and adds 10 to Commencer's size of 50, or 5 to Retour's size
	/// of 25. Leaving restores white and the base size.
	/// </summary>
	static void Hover(string name, int fontSize, int size)
	{
		GUIText text = GameObject.Find(name).GetComponent<GUIText>();
		text.gameObject.SendMessage("OnMouseEnter");
		Assert.Equal(Color.green, text.material.color);
		Assert.Equal(fontSize, text.fontSize);
		text.gameObject.SendMessage("OnMouseExit");
		Assert.Equal(Color.white, text.material.color);
		Assert.Equal(size, text.fontSize);
	}

	[Fact]
	public void StartButtonPlaysItsClipAndLoadsItsLevel()
	{
		Program.levelFile = "niveau";
		Program.Menu();
		Click("Commencer", "commencer");
		Assert.Equal("niveau", Application.loadedLevelName);
	}

	[Fact]
	public void QuitButtonPlaysItsClipAndQuits()
	{
		Program.Menu();
		Click("Quitter", "quitter");
		Assert.True(Application.quit);
	}

	/// <summary>
	/// The button must play its clip as a one-shot, which the stub records in AudioSource.shot.
	/// </summary>
	static void Click(string name, string clip)
	{
		AudioSource audio = GameObject.Find(name).GetComponent<AudioSource>();
		audio.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(clip, audio.shot.name);
	}

	[Fact]
	public void SoundPlaysPausesStopsAndMutes()
	{
		Program.Menu();
		GameObject son = GameObject.Find("Son");
		AudioSource audio = son.GetComponent<AudioSource>();
		son.SendMessage("Play");
		Assert.True(audio.isPlaying);
		son.SendMessage("Pause");
		Assert.False(audio.isPlaying);
		son.SendMessage("Play");
		son.SendMessage("Stop");
		Assert.False(audio.isPlaying);
		// togglemute and a click on Son both flip mute.
		son.SendMessage("togglemute");
		Assert.True(audio.mute);
		son.SendMessage("OnMouseUp");
		Assert.False(audio.mute);
		son.SendMessage("OnMouseUp");
		Assert.True(audio.mute);
		son.SendMessage("togglemute");
		Assert.False(audio.mute);
	}
}
