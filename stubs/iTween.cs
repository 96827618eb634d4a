// Stand-in for the iTween tween plug-in: ValueTo moves a float on the simulated clock.
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Sends "onupdate" to the target's scripts with each value from "from" to "to" over "time" seconds.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.GetComponent<MonoBehaviour>().StartCoroutine(Tween(target, args));
	}

	private static IEnumerator Tween(GameObject target, Hashtable args)
	{
		float from = (float)args["from"], to = (float)args["to"], duration = (float)args["time"], start = Time.time;
		for (float t = 0; t < duration; t = Time.time - start) {
			// Moves linearly here; iTween's default easing is not linear.
			target.SendMessage((string)args["onupdate"], from + (to - from) * t / duration);
			yield return null;
		}
		target.SendMessage((string)args["onupdate"], to);
	}
}
