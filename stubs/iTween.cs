// Stand-in for the iTween tweening library: a small working replacement written from how src/ calls
// it. Each tween is a component on the tweened object that runs on scaled time; every ease type
// runs linear.
using System.Collections;
using UnityEngine;

/// <summary>
/// Each call adds an iTween component that waits out the delay, reads its start and end in Begin,
/// then interpolates each frame until it removes itself and sends oncomplete.
/// </summary>
public class iTween : MonoBehaviour {

	string method;
	Hashtable args;
	float delay, duration, elapsed;
	bool begun, done;
	Vector3 fromPosition, toPosition;
	Quaternion fromRotation, toRotation;
	Vector3 turn;
	float fromAlpha, toAlpha;

	// Keys match whatever their case.
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[((string)args[i]).ToLower()] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch(target, "MoveTo", args);
	}

	public static void MoveBy (GameObject target, Hashtable args)
	{
		Launch(target, "MoveBy", args);
	}

	public static void LookTo (GameObject target, Hashtable args)
	{
		Launch(target, "LookTo", args);
	}

	public static void LookTo (GameObject target, Vector3 looktarget, float time)
	{
		Launch(target, "LookTo", Hash("looktarget", looktarget, "time", time));
	}

	public static void RotateBy (GameObject target, Hashtable args)
	{
		Launch(target, "RotateBy", args);
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Launch(target, "FadeTo", args);
	}

	public static void Stop (GameObject target)
	{
		foreach (Component component in target.components)
		{
			if (component is iTween)
			{
				((iTween)component).done = true;
				Destroy(component);
			}
		}
	}

	// A call made again while the same call still runs on the object is dropped.
	static void Launch (GameObject target, string method, Hashtable args)
	{
		foreach (Component component in target.components)
		{
			iTween running = component as iTween;
			if (running != null && !running.done && running.method == method && Same(running.args, args))
				return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = args;
		tween.delay = tween.Number("delay", 0);
	}

	static bool Same (Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry entry in a)
			if (!b.ContainsKey(entry.Key) || !Equals(entry.Value, b[entry.Key]))
				return false;
		return true;
	}

	float Number (string key, float fallback)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Point (string key)
	{
		return args[key] is Transform ? ((Transform)args[key]).position : (Vector3)args[key];
	}

	void Begin ()
	{
		duration = Number("time", 1);
		fromPosition = transform.position;
		fromRotation = method == "RotateBy" ? transform.localRotation : transform.rotation;
		if (method == "MoveTo")
		{
			toPosition = Point("position");
			if (args.ContainsKey("speed"))
				duration = (toPosition - fromPosition).V.Length() / Number("speed", 1);
		}
		else if (method == "MoveBy")
			toPosition = fromPosition + new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
		else if (method == "LookTo")
			toRotation = Quaternion.LookRotation(Point("looktarget") - fromPosition);
		else if (method == "RotateBy")
		{
			turn = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0)) * 360;
			if (args.ContainsKey("speed"))
				duration = turn.V.Length() / Number("speed", 1);
		}
		else
		{
			fromAlpha = GetComponent<Renderer>().alpha;
			toAlpha = Number("alpha", 0);
		}
	}

	void Update ()
	{
		if (done)
			return;
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}
		if (!begun)
		{
			begun = true;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
		if (method == "MoveTo" || method == "MoveBy")
			transform.position = fromPosition + (toPosition - fromPosition) * t;
		else if (method == "LookTo")
			transform.rotation = Quaternion.Slerp(fromRotation, toRotation, t);
		else if (method == "RotateBy")
			transform.localRotation = fromRotation * Quaternion.Euler(turn.x * t, turn.y * t, turn.z * t);
		else
			GetComponent<Renderer>().alpha = fromAlpha + (toAlpha - fromAlpha) * t;
		if (t < 1)
			return;
		// iTween rewinds a loop to its first values, but Begin here reads the transform again, so
		// a looping MoveTo stays at its target; a pingPong looptype ends as none would.
		if ((string)args["looptype"] == "loop")
		{
			elapsed = 0;
			Begin();
			return;
		}
		done = true;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
