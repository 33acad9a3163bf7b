using UnityEngine;

/// <summary>
/// Loads the game's assets from Resources by path.
/// </summary>
public class AssetManager
{
	static AssetManager instance;

	public static AssetManager GetInstances()
	{
		if (instance == null)
		{
			instance = new AssetManager();
		}
		return instance;
	}

	/// <summary>
	/// The prefab at path, or a live copy of it in the scene when instantiate is set.
	/// </summary>
	public GameObject GetGameObject(string path, bool instantiate = false)
	{
		GameObject prefab = GetAsset<GameObject>(path);
		return instantiate ? Object.Instantiate(prefab) as GameObject : prefab;
	}

	public T GetAsset<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}
}
