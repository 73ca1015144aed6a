// Replacement for the iTween plug-in (outside code, rebuilt small): ShakeScale, Pause, Resume.
// Shakes advance on Stubs.Engine.AfterUpdate by Time.deltaTime.
using System.Collections.Generic;
using Stubs;
using UnityEngine;

public static class iTween
{
	class Shake
	{
		public Transform target;
		public Vector3 original, amount;
		public float time, elapsed;
		public bool paused;
	}

	static readonly List<Shake> shakes = new List<Shake>();

	static iTween()
	{
		Engine.AfterUpdate += Update;
		Engine.OnReset += shakes.Clear;
	}

	// Shakes target's localScale by up to ±amount, dying away over time seconds, then restores it.
	// A new shake of the same object replaces the running one and keeps its original scale.
	public static void ShakeScale(GameObject target, Vector3 amount, float time)
	{
		Shake old = shakes.Find(s => s.target == target.transform);
		shakes.Remove(old);
		shakes.Add(new Shake { target = target.transform, original = old != null ? old.original : target.transform.localScale, amount = amount, time = time });
	}

	// Pauses the running shakes.
	public static void Pause()
	{
		foreach (Shake s in shakes) s.paused = true;
	}

	public static void Resume()
	{
		foreach (Shake s in shakes) s.paused = false;
	}

	static void Update()
	{
		foreach (Shake s in shakes.ToArray())
		{
			if (s.target == null) { shakes.Remove(s); continue; }
			if (s.paused || !s.target.gameObject.activeInHierarchy) continue;
			s.elapsed += Time.deltaTime;
			if (s.elapsed >= s.time)
			{
				s.target.localScale = s.original;
				shakes.Remove(s);
				continue;
			}
			float k = 1 - s.elapsed / s.time;
			s.target.localScale = s.original + new Vector3(Random.Range(-s.amount.x, s.amount.x), Random.Range(-s.amount.y, s.amount.y), Random.Range(-s.amount.z, s.amount.z)) * k;
		}
	}
}
