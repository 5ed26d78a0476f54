// The host's part: Unity would load the scenes from scene files and play them; here Scenes builds
// them in code and typed commands play them, one a line (see the README).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? string.Join(" ", args) : "Home");
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null) Command(line, Console.Out);
		Engine.Quit();
	}

	/// <summary>A new run of the game on the scene so named.</summary>
	public static void Start(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	public static void Command(string line, TextWriter output)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "wait":
				Engine.Play(float.Parse(words[1]));
				break;
			case "key":
				Input.Press(Enum.Parse<KeyCode>(words[1]));
				Engine.Frame();
				break;
			case "hold":
				var key = Enum.Parse<KeyCode>(words[1]);
				Input.Press(key);
				Input.Hold(key, true);
				Engine.Play(float.Parse(words[2]));
				Input.Hold(key, false);
				break;
			case "click":
				Click(words, output);
				break;
			case "show":
				Show(output);
				break;
			case "scene":
				SceneManager.LoadScene(string.Join(" ", words.Skip(1)));
				Engine.Frame();
				break;
			case null:
				break;
			default:
				output.WriteLine("commands: wait S, key K, hold K S, click OBJECT MESSAGE [ARG], show, scene NAME");
				break;
		}
	}

	static void Click(string[] words, TextWriter output)
	{
		var target = GameObject.FindObjectsOfType<GameObject>().FirstOrDefault(go => go.name == words[1]);
		int number;
		if (target == null) output.WriteLine("no active object " + words[1]);
		else if (words.Length < 4) target.SendMessage(words[2]);
		else target.SendMessage(words[2], int.TryParse(words[3], out number) ? number : (object)words[3]);
		Engine.Frame();
	}

	static void Show(TextWriter output)
	{
		output.WriteLine("scene " + SceneManager.GetActiveScene().name);
		foreach (var go in GameObject.FindObjectsOfType<GameObject>())
		{
			var sprite = go.GetComponent<tk2dSprite>();
			var text = go.GetComponent<TextMesh>();
			output.WriteLine(go.name + " " + go.transform.position + " scale " + go.transform.localScale
				+ (sprite != null ? " sprite " + sprite.spriteName : "") + (text != null ? " text \"" + text.text + "\"" : ""));
		}
	}
}
