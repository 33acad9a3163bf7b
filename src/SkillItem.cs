using UnityEngine;

/// <summary>
/// One skill cell of the change-skill screen. A click asks the screen to (un)select it through
/// SkillCommand.SKILL_CHANGE_SELECT; the screen answers with setChangeItemStatus.
/// </summary>
public class SkillItem : MonoBehaviour
{
	public Skill.SkillInfo skillInfo;
	
	/// <summary>
	/// Whether the skill is chosen to be carried.
	/// </summary>
	public bool changeToggle;
	
	UILabel nameLabel;
	GameObject selectMark;
	int index;
	bool locked;
	bool canSelect;
	
	void Awake()
	{
		nameLabel = transform.Find("Label").GetComponent<UILabel>();
		selectMark = transform.Find("Select").gameObject;
		UIEventListener.Get(gameObject).onClick = OnClick;
	}
	
	/// <summary>
	/// A skill whose level limit is above roleLv is shown grey and cannot be chosen.
	/// </summary>
	public void initChangeSkillData(Skill.SkillInfo skillInfo, bool isSelect, int roleLv, int index)
	{
		this.skillInfo = skillInfo;
		this.index = index;
		skillData data = DataManager.Instance.GetData<skillData>(skillInfo.itemId);
		locked = data.levelLimit > roleLv;
		nameLabel.text = locked ? "[808080]" + data.name + " LV" + data.levelLimit + "[-]" : data.name;
		setChangeItemStatus(isSelect, false);
	}
	
	/// <summary>
	/// With isEnable, status says whether an unchosen skill may be chosen; otherwise status
	/// is the chosen state itself.
	/// </summary>
	public void setChangeItemStatus(bool status, bool isEnable)
	{
		if (isEnable)
		{
			canSelect = status;
		}
		else
		{
			changeToggle = status;
			selectMark.SetActive(status);
		}
	}
	
	void OnClick(GameObject go)
	{
		if (locked || (!changeToggle && !canSelect))
		{
			return;
		}
		KEventArgs args = new KEventArgs();
		args.Set("index", index);
		args.Set("status", !changeToggle);
		ModelManager.Instance.kDispatcher.Dispach(SkillCommand.SKILL_CHANGE_SELECT, args);
	}
}
