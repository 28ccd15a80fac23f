// Stand-ins for two outside services that src/ reports to: GA, an analytics service
// (GA.API.Design.NewEvent), and MiniJuegos, a games portal's stats and achievements service
// (MiniJuegos.Stat). Each records what it is sent in `sent`, where a test can read it, and logs it.
using System.Collections.Generic;
using UnityEngine;

public static class GA {
	public static class API {
		public static class Design {
			public static List<string> sent = new List<string>();

			public static void NewEvent(string eventName) {
				sent.Add(eventName);
				Debug.Log("GA event " + eventName);
			}
		}
	}
}

public static class MiniJuegos {
	public static List<string> sent = new List<string>();

	public static void Stat(string name, int value) {
		sent.Add(name + "=" + value);
		Debug.Log("MiniJuegos stat " + name + "=" + value);
	}
}
