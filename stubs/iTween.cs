// Stand-in for the iTween asset: FadeFrom sets the alpha of the materials in the target and its
// children to "alpha", then eases each back to its own alpha over "time" s, frame by frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad }

	Dictionary<Material, float> _targetAlpha = new Dictionary<Material, float>();
	float _fromAlpha, _startTime, _time;
	EaseType _ease;

	public static void FadeFrom(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween._fromAlpha = (float)args["alpha"];
		tween._time = (float)args["time"];
		tween._ease = (EaseType)args["easetype"];
		tween._startTime = Time.time;
		foreach(var renderer in target.GetComponentsInChildren<Renderer>(true))
		{
			tween._targetAlpha[renderer.sharedMaterial] = renderer.sharedMaterial.color.a;
			SetAlpha(renderer.sharedMaterial, tween._fromAlpha);
		}
	}

	void Update()
	{
		float t = System.Math.Min(1f, (Time.time - _startTime) / _time);
		float eased = _ease == EaseType.easeOutQuad ? t * (2f - t) : t;
		foreach(var pair in _targetAlpha)
			SetAlpha(pair.Key, _fromAlpha + (pair.Value - _fromAlpha) * eased);
		if(t >= 1f)
			Destroy(this);
	}

	static void SetAlpha(Material material, float alpha)
	{
		var c = material.color;
		material.color = new Color(c.r, c.g, c.b, alpha);
	}
}
