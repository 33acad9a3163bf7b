/*
 * Turns its GameObject off as soon as the attached UI2DSpriteAnimation stops playing; without that
 * component the object stays active.
 */
using UnityEngine;

public class BattleVFX : MonoBehaviour {
	
	UI2DSpriteAnimation animation;
	
	private void Start()
	{
		animation = transform.gameObject.GetComponent<UI2DSpriteAnimation>();
	}
	
	private void Update()
	{
		if(animation && !animation.isPlaying)
		{
			gameObject.SetActive(false);
		}
	}
}
