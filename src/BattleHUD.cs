/*
 * Drives the battle heads-up display. The constructor looks up its sprites, labels and five
 * BattleActorInfo slots once, and after that the class only shows or hides them on request,
 * keeping no battle state of its own. Characters and action results arrive as BattleInfo data and
 * go to a slot by their pos value. Positions 0 and 2 are the player side, and 1, 3 and 5 are the
 * three enemy slots. ResetCharacters, which the constructor also calls, hides every banner and
 * icon and resets all slots except the main actor, so each battle starts from a blank HUD.
 */
using UnityEngine;
using Battle;
using QuickUnity.Utilitys;

/// <summary>
/// Battle display Layer
/// 1.该类只关注UI表现层的元素
/// 2.不保存任何战斗过程中的数据
/// </summary>
public class BattleHUD: AbstractBattleGameObject
{
	/// <summary>
	/// Only one of these three icons is switched on per battle, by ChangeBattleVSIcon, and
	/// ResetCharacters turns all three off.
	/// </summary>
	UISprite vsIcon;
	UISprite bossIcon;
	UISprite arenaIcon;
	
	UILabel countdownLabel;
	
	BattleActorInfo mainActorInfo;
	BattleActorInfo mercenaryInfo;
	
	BattleActorInfo enemyAInfo;
	BattleActorInfo enemyBInfo;
	BattleActorInfo enemyCInfo;
	
	UISprite winText;
	UISprite loseText;
	
	UISprite searchingText;
	/// <summary>
	/// Enabled and disabled together with searchingText, so the fade only runs while the text is
	/// visible.
	/// </summary>
	TweenAlpha searchingTextTween;
	
	UISprite battleStartText;
	
    /// <summary>
    /// 这个方法统合了其它子面板的初始化
    /// </summary>
    public BattleHUD(Transform trans) : base(trans)
    {	
		// A child missing from the prefab makes the chained GetComponent call throw here during
		// construction rather than later.
		vsIcon =		trans.FindChild("VS Icon/VS").GetComponent<UISprite>();
		bossIcon = trans.FindChild("VS Icon/BOSS").GetComponent<UISprite>();
		arenaIcon = trans.FindChild("VS Icon/Arena").GetComponent<UISprite>();
		
		countdownLabel = trans.FindChild("Countdown Label").GetComponent<UILabel>();
		winText = trans.Find("Win Text").GetComponent<UISprite>();
		loseText = trans.FindChild("Lose Text").GetComponent<UISprite>();		
			
		searchingText = trans.FindChild("Searching Text").GetComponent<UISprite>();
		searchingTextTween = trans.FindChild("Searching Text").GetComponent<TweenAlpha>();
		
        battleStartText = trans.FindChild("Battle Start Text").GetComponent<UISprite>();
		
		// The second argument is false for the two player-side slots and true for the three enemy
		// slots.
		mainActorInfo = new BattleActorInfo(trans.FindChild("Main Actor Info"), false);
		mercenaryInfo = new BattleActorInfo(trans.FindChild("Mercenary Info"), false);
		
		enemyAInfo = new BattleActorInfo(trans.FindChild("Enemy Info 1"), true);
		enemyBInfo = new BattleActorInfo(trans.FindChild("Enemy Info 2"), true);
		enemyCInfo = new BattleActorInfo(trans.FindChild("Enemy Info 3"), true);
		
		ResetCharacters();
    }
	
	/// <summary>
	/// Reset层级分布
	/// 重置战斗角色
	/// </summary>
	public void ResetCharacters()
	{		
		HideWin();
		HideLose();
		HideSearchingAni();
		HideCountDownLabel();
		HideBattleStartText();
		
		// The main actor slot is not reset here, only the mercenary and the three enemy slots.
		mercenaryInfo.Reset();
		enemyAInfo.Reset();
		enemyBInfo.Reset();
		enemyCInfo.Reset();
		
		vsIcon.gameObject.SetActive(false);
		bossIcon.gameObject.SetActive(false);
		arenaIcon.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 根据战斗数据来决定
	/// 显示哪个图标面板
	/// </summary>
	/// <param name='info'>
	/// Battle info.
	/// </param>
	public void ChangeBattleVSIcon( Battle.BattleInfo info )
	{	
		// battleType is an int compared against BattleModel.BattleType values cast to int. Both
		// boss-style types share the boss icon, type 3 shows the arena icon, and anything else
		// gets the VS icon. This only turns an icon on, so ResetCharacters has to run between
		// battles or the previous battle's icon stays visible as well.
		switch(info.battleType)
		{
		case (int)BattleModel.BattleType.CHALLENGE_BOSS:
		case (int)BattleModel.BattleType.FORMATION_BATTLE:
			bossIcon.gameObject.SetActive(true);
			break;
		case 3:
			arenaIcon.gameObject.SetActive(true);
			break;
		default:
			vsIcon.gameObject.SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// 显示角色信息
	/// </summary>
	/// <param name="character">Character.</param>	
	public void ShowCharacter(Battle.BattleInfo.Character character)
	{
        // Defaults to the enemy C slot, so a pos outside 0, 1, 2, 3 and 5 still lands there, with
        // an empty image path.
        BattleActorInfo actorInfo = enemyCInfo;
        
		string imgPath = string.Empty;
		
		switch (character.pos)
        {
            case 0:
                actorInfo = mainActorInfo;
				// The main actor avatar path is built straight from itemId; for example, itemId 3
				// gives "Heros/hero_003" and itemId 12 gives "Heros/hero_0012".
				imgPath = string.Format("Heros/hero_00{0}", character.itemId);
				break;
            case 2:
                actorInfo = mercenaryInfo;
				// The mercenary avatar comes from the prof field of its roleData row rather than
				// from the id itself.
				roleData mercRole = dataManager.GetData<roleData>(character.itemId);
				imgPath = "Heros/" + mercRole.prof.ToString() ;
                break;
            case 1:
                actorInfo  = enemyAInfo;
				imgPath = DataUtility.GetMonsterAvatarImgPath(character.itemId);
                break;
            case 3:
                actorInfo = enemyBInfo;
				imgPath = DataUtility.GetMonsterAvatarImgPath(character.itemId);
				break;
            case 5:
                actorInfo = enemyCInfo;
				imgPath = DataUtility.GetMonsterAvatarImgPath(character.itemId);
                break;
        }
		
		// The slot is shown with the character data first, and the avatar texture is loaded and
		// assigned afterwards.
		actorInfo.Show(character);
		
		Texture avatar = AssetManager.GetInstances().GetAsset<Texture>(imgPath);
		
		actorInfo.SetAvatar(avatar);
	}
	
	
	public void ShowActionEffect(Battle.BattleInfo.Action action)
	{
		Battle.BattleInfo.Person activePerson = action.active;
		
		bool hitFlag = false;
		bool buffFlag = false;
		
		// Each passive target is shown with the damage effect. The actor itself gets the hit flag
		// only when there are no targets, whether the list is null or empty.
		if (action.passive != null)
		{
			foreach (Battle.BattleInfo.Person p in action.passive)
			{
				ShowPersonEffect(p, true);
			}
			
			if (action.passive.Count == 0)
			{
				hitFlag = true;	
			}
		}
		else
		{
			hitFlag = true;
		}
		
		// Types 1 and 2 override that: the actor shows the buff state instead of a hit, even when
		// there are no targets.
		if (action.type == 1 
			|| action.type == 2)
		{
			hitFlag = false;
			buffFlag = true;
		}
		
		if (activePerson != null)
		{
			ShowPersonEffect(activePerson, hitFlag, buffFlag);
		}
	}
	
	void 
		ShowPersonEffect
	(
		Battle.BattleInfo.Person person, 
		bool hitFlag = false, 
		bool buffFlag = false
	)
	{									
		// Same pos-to-slot mapping as ShowCharacter.
		BattleActorInfo actorInfo = null;
		
		int pos = person.pos;		
				
		switch (pos)
		{
            case 0:
                actorInfo = mainActorInfo;
                break;
            case 2:
                actorInfo = mercenaryInfo;
                break;
            case 1:
                actorInfo  = enemyAInfo;
                break;
            case 3:
                actorInfo = enemyBInfo;
                break;
            case 5:
                actorInfo = enemyCInfo;
                break;
        }		
		
		// The number is shown only when ObjectUtility.ContainProperty reports both effectType and
		// effectValue on person.effect.
		if( ObjectUtility.ContainProperty(person.effect, "effectType" ) && ObjectUtility.ContainProperty(person.effect, "effectValue") ) 
		{
			actorInfo.ShowEffectValue(person.effect.effectType, person.effect.effectValue);
		}
		
		if(hitFlag)
		{
			actorInfo.ShowDamageVFX();
		}
		
		string buffString = string.Empty;
		if(person.buffInfo != null)
		{
			string attackedBuffString = string.Empty; 
			string effectBuffString = string.Empty;
			buffData data;
			
			// Buffs are split by their buffData row. Gain 1 goes to the first string and anything
			// else to the second, each entry as the name followed by the remaining rounds; for
			// example, a buff named Shield with buffRound 2 adds " Shield2 ". Unknown buff ids are
			// logged and skipped.
			foreach( Battle.BattleInfo.BuffInfo info in person.buffInfo)
			{
				data = DataManager.Instance.GetData<buffData>(info.buffId);
				
				if(data != null)
				{
					if(data.gain == 1)
					{
						attackedBuffString += " " + data.name + info.buffRound + " ";
					}
					else
					{
						effectBuffString += " " + data.name + info.buffRound + " ";
					}
				}
				else
				{
					Debug.LogWarning("技能id为: " + info.buffId + "不存在");
				}
			}
			
			if(person.buffInfo.Count > 0)
			{
				if(attackedBuffString != string.Empty)
				{
					// Each non-empty group is wrapped in its own fight-log template, 5 for gain 1
					// buffs and 6 for the rest, and the two results are then joined.
					attackedBuffString = BattleActionParser.GetInstance().GetFightLogConfigText( 5, new string[]{attackedBuffString} );
				}
				
				if(effectBuffString != string.Empty)
				{
					effectBuffString = BattleActionParser.GetInstance().GetFightLogConfigText( 6, new string[]{effectBuffString} );
				}
				
				buffString = attackedBuffString + effectBuffString;
			}
		}
		else
		{
			buffString = string.Empty;	
		}
		
		// A non-zero status clears the buff text even when buffs were listed.
		if (person.status != 0)
		{
			buffString = string.Empty;	
		}
		
		actorInfo.ShowBuffString(buffString);
		
		// Update runs last, after the effect value, the damage effect and the buff text have been
		// shown.
		actorInfo.Update(person);
	}
	
	public void SetCountDown(int value)
	{
		countdownLabel.gameObject.SetActive(true);
		countdownLabel.text = value.ToString();
	}
	
	public void HideCountDownLabel()
	{
		countdownLabel.gameObject.SetActive(false);	
	}
	
	public void ShowWin()
	{
        winText.gameObject.SetActive(true);
    }
	
	public void HideWin()
	{
		winText.gameObject.SetActive(false);	
	}
	
	public void ShowLose()
	{
        loseText.gameObject.SetActive(true);
    }
	
	public void HideLose()
	{
        loseText.gameObject.SetActive(false);
    }
	
	public void ShowSearchingAni()
	{
		searchingText.gameObject.SetActive(true);
		searchingTextTween.enabled = true;
    }
	
	public void HideSearchingAni()
	{
		searchingText.gameObject.SetActive(false);
		searchingTextTween.enabled = false;
	}
    	
    public void ShowBattelStartText()
    {
        battleStartText.gameObject.SetActive(true);
    }
	
	public void HideBattleStartText()
	{
		battleStartText.gameObject.SetActive(false);
	}
}
