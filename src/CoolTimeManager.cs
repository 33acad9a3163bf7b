using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Count-downs run by the frame tick: each frame a count-down's callback gets (false, seconds left),
/// and once, when the time is up, (true, 0).
/// </summary>
public class CoolTimeManager : MonoBehaviour
{
	class CoolTime
	{
		public float endTime;
		public Action<bool, float> callback;
	}

	static CoolTimeManager instance;

	/// <summary>
	/// Lives on a scene object of its own, made on first use.
	/// </summary>
	public static CoolTimeManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("CoolTimeManager").AddComponent<CoolTimeManager>();
			}
			return instance;
		}
	}

	List<CoolTime> coolTimes = new List<CoolTime>();

	public void addsCoolTime(float seconds, Action<bool, float> callback)
	{
		CoolTime coolTime = new CoolTime();
		coolTime.endTime = Time.time + seconds;
		coolTime.callback = callback;
		coolTimes.Add(coolTime);
	}

	void Update()
	{
		foreach (CoolTime coolTime in coolTimes.ToArray())
		{
			float leftTime = coolTime.endTime - Time.time;
			if (leftTime > 0)
			{
				coolTime.callback(false, leftTime);
			}
			else
			{
				coolTimes.Remove(coolTime);
				coolTime.callback(true, 0f);
			}
		}
	}
}
