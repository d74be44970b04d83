// The example host: loads a scene (Menu by default), then reads the player's input from standard
// input, one command a line: frames N, click OBJECT METHOD [ARG], slide OBJECT VALUE, pref KEY VALUE, load SCENE, texts.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// At most four words are kept, the last holding the rest of the line, so "click Door
			// Open a b" sends the text "a b" as its argument.
			string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (w.Length > 0) Run(w);
			}
			catch (Exception e)
			{
				// A missing word, a bad number, an unknown command or object all end here; the
				// error is printed and the next line is read.
				Console.WriteLine("Can't follow \"" + line.Trim() + "\": " + e.Message);
			}
		}
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "frames":
				Engine.Frames(int.Parse(w[1]));
				break;
			case "click":
				// Without a fourth word the message goes out with a null value, so only handlers
				// taking no parameter run.
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[3]) : null);
				break;
			case "slide":
				Find(w[1]).GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
				break;
			case "pref":
				PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
				break;
			case "load":
				Engine.Load(w[1]);
				break;
			case "texts":
				foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
					if (t.enabled) Console.WriteLine(t.name + ": " + t.text);
				foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
					Console.WriteLine(t.name + ": " + t.text);
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) throw new ArgumentException("no active object named " + name);
		return g;
	}

	static object Argument(string text)
	{
		int i;
		float f;
		bool b;
		// Order matters: "3" becomes an int, "2.5" a float, "true" a bool, anything else stays
		// text; the engine picks the handler whose one parameter accepts the value's type, so an
		// int reaches no float parameter.
		if (int.TryParse(text, out i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (bool.TryParse(text, out b)) return b;
		return text;
	}
}
