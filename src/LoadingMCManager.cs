using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The waiting indicators, by name: one runs from StartLoading until EndLoading of that name.
/// </summary>
public class LoadingMCManager
{
	public static readonly LoadingMCManager Instance = new LoadingMCManager();

	public List<string> loadings = new List<string>();

	public void StartLoading(string name)
	{
		if (!loadings.Contains(name))
		{
			loadings.Add(name);
			Debug.Log("Loading: " + name);
		}
	}

	public void EndLoading(string name)
	{
		if (loadings.Remove(name))
		{
			Debug.Log("Loaded: " + name);
		}
	}
}
