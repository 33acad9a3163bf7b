using UnityEngine;

/// <summary>
/// Progress of the new-player guide: for each guide step, the last of its phases ended (0 before
/// any), kept in PlayerPrefs. Views announce a finished step with "GuideManager.STEP_END" and "ID".
/// </summary>
public class GuideManager
{
	public static readonly GuideManager Instance = new GuideManager();

	public int HasStep(int step)
	{
		return PlayerPrefs.GetInt("GuideStep" + step, 0);
	}

	public void EndStep(int step, int phase)
	{
		PlayerPrefs.SetInt("GuideStep" + step, phase);
	}
}
