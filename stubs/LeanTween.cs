// A small working replacement for the LeanTween tween library, which no registry here serves. moveLocalX moves
// an object's local x from where it is to a value, linearly over a time, a step each frame of the engine stand-in.
using System;
using UnityEngine;

public enum LeanTweenType { linear }

public static class LeanTween
{
	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		var tween = gameObject.AddComponent<LTDescr>();
		tween.from = gameObject.transform.localPosition.x;
		tween.to = to;
		tween.time = time;
		return tween;
	}
}

public class LTDescr : MonoBehaviour
{
	internal float from, to, time, passed;

	public LTDescr setEase(LeanTweenType ease) => this;

	void Update()
	{
		passed += Time.deltaTime;
		var at = transform.localPosition;
		transform.localPosition = new Vector3(from + (to - from) * Math.Min(1, passed / time), at.y, at.z);
		if (passed >= time)
			gameObject.components.Remove(this);
	}
}
