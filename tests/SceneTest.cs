using System;
using UnityEngine;

/// <summary>Each test starts on a new build of the example's own scene and drives it by its typed commands.</summary>
public abstract class SceneTest {
	protected SceneTest () => Game.Build();

	protected static void Run (params string[] lines) {
		foreach (string line in lines)
			Game.Command(line);
	}

	protected static T Script<T> (string path) where T : Component => GameObject.Find(path).GetComponent<T>();

	/// <summary>Runs frame by frame until done holds, for at most that many seconds; false when it never did.</summary>
	protected static bool RunUntil (Func<bool> done, float seconds) {
		for (int frame = 0; frame < seconds * 60 && !done(); frame++)
			Run("wait 0.0167");
		return done();
	}
}
