// The host's part: loads a scene of the build list, then follows typed commands, one a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument the first scene of the build list loads; a name not in that list makes
		// Host.Ask print an error and leaves no scene loaded, though frames still run.
		Host.Start(Scenes.List, args.Length > 0 ? args[0] : Scenes.List[0].name);
		// As in Unity, the first frame is played before anything can be typed.
		Host.Run(Host.Step);
		// Reading stops when input ends and ReadLine gives null, or once Application.Quit has set
		// Host.quit.
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>run SECONDS, press KEY, release KEY, mouse DX DY, call OBJECT METHOD [ARG], touch, stand and leave OBJECT OTHER, show OBJECT.</summary>
	public static void Do(string line)
	{
		// Runs of spaces are dropped, so a blank line gives no words and FirstOrDefault gives
		// null, which the null case ignores.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// rest keeps names with spaces whole: "press left shift" gives "left shift", the name
		// Input uses for KeyCode.LeftShift.
		string rest = string.Join(" ", w.Skip(1));
		try
		{
			switch (w.FirstOrDefault())
			{
				case null: break;
				// Seconds become a whole number of 1/60 s frames: run 1 plays 60 frames and run
				// 0.5 plays 30.
				case "run": Host.Run(double.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "press": Host.Press(rest); break;
				case "release": Host.Release(rest); break;
				case "mouse": Host.Mouse(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
				// An argument that parses as a number is sent as a double, anything else as the
				// rest of the line as text; "call Door Open 2" sends the double 2.
				case "call" when w.Length > 3:
					string arg = string.Join(" ", w.Skip(3));
					Find(w[1]).SendMessage(w[2], double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n : (object)arg);
					break;
				case "call": Find(w[1]).SendMessage(w[2]); break;
				// touch, stand and leave send the first object a trigger or collision message that
				// carries the second object's collider.
				case "touch": Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>()); break;
				case "stand": Find(w[1]).SendMessage("OnCollisionStay", new Collision(Find(w[2]).GetComponent<Collider>())); break;
				case "leave": Find(w[1]).SendMessage("OnCollisionExit", new Collision(Find(w[2]).GetComponent<Collider>())); break;
				case "show": Show(Find(rest)); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
		{
			// Only these four kinds are reported before the loop goes on; any other exception
			// escapes Do and ends Main.
			Console.WriteLine("can't follow \"" + line + "\": " + e.Message);
		}
	}

	/// <summary>An object of the scene by its name, inactive ones too, else by its tag.</summary>
	public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name)
		?? Host.objects.FirstOrDefault(o => o.tag == name) ?? throw new ArgumentException("no object " + name + " in " + Host.scene);

	/// <summary>
	/// Prints a clock line, then the transform, then one line per other component with every public
	/// field and property declared on its own types, static fields included.
	/// </summary>
	static void Show(GameObject go)
	{
		Console.WriteLine("scene " + Host.scene + "  time " + Text(Time.time) + "  timeScale " + Text(Time.timeScale) + "  cursor " + Cursor.visible);
		Transform t = go.transform;
		Console.WriteLine(go.name + ": active " + go.activeInHierarchy + "  position " + t.position + "  local " + t.localPosition + "  angles " + t.localEulerAngles
			+ "  scale " + t.localScale + "  parent " + Text(t.parent));
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			string text = "  " + c.GetType().Name + (c is Behaviour b ? " enabled " + b.enabled : "");
			// Walks up the base types so that inherited game fields appear, and stops at the
			// engine bases so that their members are left out.
			for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				const BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				foreach (FieldInfo f in type.GetFields(own | BindingFlags.Static))
					text += "  " + f.Name + " " + Text(f.GetValue(f.IsStatic ? null : c));
				foreach (PropertyInfo p in type.GetProperties(own))
					text += "  " + p.Name + " " + Text(p.GetValue(c));
			}
			Console.WriteLine(text);
		}
	}

	/// <summary>
	/// A component prints as its object's name and other engine objects as their own names; a float
	/// gets at most five decimals, so 1f/60 prints as 0.01667.
	/// </summary>
	static string Text(object value)
	{
		switch (value)
		{
			case null: return "none";
			case Component c: return c.gameObject.name;
			case UnityEngine.Object o: return o.name;
			case float f: return f.ToString("0.#####", CultureInfo.InvariantCulture);
			case IDictionary plays: return "{" + string.Join(", ", plays.Keys.Cast<object>().Select(k => k + " x" + plays[k])) + "}";
			default: return value.ToString();
		}
	}
}
