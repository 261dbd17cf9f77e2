// The example host's part of Unity: typed lines become touches, frames run, the screen is printed.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class ExampleHost
{
	public const float FRAME = 1f / 30f;

	public static void Start()
	{
		Scenes.RegisterAll();
		SceneManager.LoadScene("Loading");
		EngineHost.Wait(2f);
	}

	public static void Flush()
	{
		foreach (string log in EngineHost.Logs) {
			Console.WriteLine(log);
		}
		EngineHost.Logs.Clear();
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
		case "tap":
			Tap(words[1]);
			break;
		case "drag":
			Drag(words[1], words[2]);
			break;
		case "wait":
			EngineHost.Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "screen":
			Console.Write(Screen());
			break;
		case "rival":
			Rival(words[1]);
			break;
		default:
			Console.WriteLine("unknown line: tap NAME, drag FROM TO, wait SECONDS, screen, rival EMOJI");
			break;
		}
	}

	static Vector2 PositionOf(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) {
			throw new ArgumentException("no active object named " + name);
		}
		return go.transform.position;
	}

	public static void Tap(string name)
	{
		Vector2 at = PositionOf(name);
		EngineHost.SetTouch(at, TouchPhase.Began);
		EngineHost.Step(FRAME);
		EngineHost.SetTouch(at, TouchPhase.Ended);
		EngineHost.Step(FRAME);
		EngineHost.ClearTouch();
		EngineHost.Step(FRAME);
	}

	public static void Drag(string from, string to)
	{
		Vector2 start = PositionOf(from);
		Vector2 end = PositionOf(to);
		EngineHost.SetTouch(start, TouchPhase.Began);
		EngineHost.Step(FRAME);
		const int STEPS = 10;
		for (int i = 1; i <= STEPS; i++) {
			EngineHost.SetTouch(Vector2.Lerp(start, end, i / (float)STEPS), TouchPhase.Moved);
			EngineHost.Step(FRAME);
		}
		EngineHost.SetTouch(end, TouchPhase.Ended);
		EngineHost.Step(FRAME);
		EngineHost.ClearTouch();
		EngineHost.Step(FRAME);
	}

	public static void Rival(string emoji)
	{
		PhotonNetwork.DeliverEvent(NetworkManager.EMOJI_EVENT, emoji);
		EngineHost.Step(FRAME);
	}

	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("[scene " + SceneManager.GetActiveScene().name + "]");
		foreach (GameObject root in EngineHost.SceneRoots) {
			Print(root, 0, sb);
		}
		return sb.ToString();
	}

	static void Print(GameObject go, int depth, StringBuilder sb)
	{
		if (!go.activeSelf) {
			return;
		}
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		string line = new string(' ', depth * 2) + go.name;
		if (text != null && text.text != "") {
			line += " \"" + text.text + "\" " + ColorName(text.color);
		}
		if (image != null && image.sprite != null) {
			line += " " + image.sprite.name;
		}
		if (image != null && image.color != Color.white) {
			line += " " + ColorName(image.color);
		}
		Cell cell = go.GetComponent<Cell>();
		if (cell != null) {
			PlayerToken token = cell.getPlayerToken();
			line += token == null ? " [empty]" : " [" + token.owner.GetUsername() + " " + token.getTopAttack() + "/" + token.getRightAttack() + "/" + token.getBottomAttack() + "/" + token.getLeftAttack() + "]";
		}
		sb.AppendLine(line);
		foreach (Transform child in go.transform) {
			Print(child.gameObject, depth + 1, sb);
		}
	}

	public static string ColorName(Color c)
	{
		return "#" + ((int)(c.r * 255)).ToString("X2") + ((int)(c.g * 255)).ToString("X2") + ((int)(c.b * 255)).ToString("X2");
	}
}
