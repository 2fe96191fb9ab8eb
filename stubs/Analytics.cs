// Stand-in for the analytics service: prints what the service would be sent.
using System;

public class Analytics {

	public static Analytics GetInstance () {
		return new Analytics ();
	}

	public void SendScreen (string name) {
		Console.WriteLine ("screen: " + name);
	}

	public void SendEvent (string action, string label) {
		Console.WriteLine ("event: " + action + " " + label);
	}
}
