// The example host: Unity's part, on the console. It builds the scene, runs the first frame, then turns each typed
// command into what the engine and the device would do, lets a frame pass and prints what that frame drew and the
// host log lines the command caused.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scene.Build();
PlayerMovementScript player = GameObject.Find("will").GetComponent<PlayerMovementScript>();
int logged = 0;
Console.WriteLine("Will the Fish. Commands: tap [NAME], wall, hit, click LABEL, wait SECONDS, back, focus, send OBJECT METHOD VALUE");
Engine.Frame();
Print();

for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) {
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length > 1 && (w[0] == "tap" || w[0] == "send") && GameObject.Find(w[1]) == null) {
		Console.WriteLine("  no " + w[1] + " in the scene");
		continue;
	}
	switch (w.FirstOrDefault()) {
		case "tap":
			Engine.Frame(true, w.Length > 1 ? GameObject.Find(w[1]) : null);
			break;
		case "wall":
			Scene.Wall();
			Engine.Frame();
			break;
		case "hit":
			Scene.Hit();
			Engine.Frame();
			break;
		case "click" when w.Length > 1:
			Engine.Frame(press: string.Join(" ", w.Skip(1)));
			break;
		case "wait" when w.Length > 1 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			for (int i = 0; i < seconds / Engine.deltaTime; i++)
				Engine.Frame();
			break;
		case "back":
			Engine.Frame(key: KeyCode.Escape);
			break;
		case "focus":
			Engine.Focus();
			Engine.Frame();
			break;
		case "send" when w.Length > 3:
			GameObject.Find(w[1]).SendMessage(w[2], string.Join(" ", w.Skip(3)));
			Engine.Frame();
			break;
		default:
			Console.WriteLine("  unknown command: " + line);
			continue;
	}
	Print();
}

void Print() {
	foreach (string drawn in Engine.drawn)
		Console.WriteLine("  | " + drawn.Replace("\n", "\n  | "));
	Console.WriteLine("  enemies out: left " + Scene.Out(player.pinchosIzq) + ", right " + Scene.Out(player.pinchosDrch));
	foreach (string entry in Engine.log.Skip(logged))
		Console.WriteLine("  > " + entry);
	logged = Engine.log.Count;
}

