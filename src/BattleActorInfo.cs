using UnityEngine;

/// <summary>
/// One fighter slot of the battle HUD: avatar, name, hp bar, effect value, buff text and the
/// damage effect.
/// </summary>
public class BattleActorInfo : AbstractBattleGameObject
{
	bool isEnemy;
	int maxHp;
	
	UITexture avatar;
	UILabel nameLabel;
	UISlider hpSlider;
	UILabel hpLabel;
	UILabel effectLabel;
	UILabel buffLabel;
	GameObject damageVFX;
	
	public BattleActorInfo(Transform trans, bool isEnemy) : base(trans)
	{
		this.isEnemy = isEnemy;
		avatar = trans.FindChild("Avatar").GetComponent<UITexture>();
		nameLabel = trans.FindChild("Name Label").GetComponent<UILabel>();
		hpSlider = trans.FindChild("HP Slider").GetComponent<UISlider>();
		hpLabel = trans.FindChild("HP Slider/Label").GetComponent<UILabel>();
		effectLabel = trans.FindChild("Effect Label").GetComponent<UILabel>();
		buffLabel = trans.FindChild("Buff Label").GetComponent<UILabel>();
		damageVFX = trans.FindChild("Damage VFX").gameObject;
		damageVFX.SetActive(false);
	}
	
	/// <summary>
	/// Empties the slot and hides it until the next Show.
	/// </summary>
	public void Reset()
	{
		damageVFX.SetActive(false);
		Hide();
	}
	
	public void Show(Battle.BattleInfo.Character character)
	{
		Show();
		// Enemy names are red, the player's side green.
		nameLabel.text = (isEnemy ? "[ff0000]" : "[00ff00]") + "LV" + character.level + " " + character.name + "[-]";
		effectLabel.text = string.Empty;
		buffLabel.text = string.Empty;
		// A fighter enters with full hp, so its hp then is the bar's maximum.
		maxHp = character.hp;
		SetHp(character.hp);
	}
	
	public void SetAvatar(Texture texture)
	{
		avatar.mainTexture = texture;
	}
	
	/// <summary>
	/// Type 2 is healing, shown with a plus; every other type takes hp off.
	/// </summary>
	public void ShowEffectValue(int type, int value)
	{
		effectLabel.text = (type == 2 ? "[00ff00]+" : "[ff0000]-") + value + "[-]";
	}
	
	public void ShowDamageVFX()
	{
		// BattleVFX turns the node off again when the animation has ended.
		damageVFX.SetActive(true);
		damageVFX.GetComponent<UI2DSpriteAnimation>().Play();
	}
	
	public void ShowBuffString(string text)
	{
		buffLabel.text = text;
	}
	
	public void Update(Battle.BattleInfo.Person person)
	{
		SetHp(person.hp);
	}
	
	void SetHp(int hp)
	{
		hpSlider.value = (float)hp / maxHp;
		hpLabel.text = hp + "/" + maxHp;
	}
}
