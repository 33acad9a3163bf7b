/*
 * One award entry on the elite boss screen. Awake finds the name label, icon sprite and quality
 * frame and sets a click handler. SetData fills them from an EliteBossAwardVO, and a click opens a
 * tooltip below the item.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 战役奖励物品
/// </summary>
public class EliteBossAwardItem : KUIContent
{
    /// <summary>
    /// Maps quality 1 to 5 onto child names under the quality frame; any other quality makes the
    /// dictionary lookup in ShowAwardQuality throw KeyNotFoundException.
    /// </summary>
    private static Dictionary<int, string> QUALITY_MAPPING = new Dictionary<int, string>()
    {
        {1, "gray"},
        {2, "green" },
        { 3, "blue" },
        { 4, "purple" },
        { 5, "orenge" },
    };

	void Awake()
	{
		Transform myTransSelf = transform;
        this.nameLabel = myTransSelf.FindChild("Label").GetComponent<UILabel>();
        this.awardIcon = myTransSelf.FindChild("item_pic/item_icon").GetComponent<UISprite>();
        this.qualityGameObj = myTransSelf.FindChild("equidps_kuang").gameObject;
        UIEventListener.Get(gameObject).onClick = this.OnIconClick;

   	}

    /// <summary>
    /// 战役boss数据结构
    /// </summary>
    private EliteBossAwardVO data;
    /// <summary>
    /// 奖励物品名称
    /// </summary>
    private UILabel nameLabel;
    /// <summary>
    /// 奖励物品图标
    /// </summary>
    private UISprite awardIcon;
    /// <summary>
    /// 战役boss奖励品质背景
    /// </summary>
    private GameObject qualityGameObj;



    public void SetData(EliteBossAwardVO vo)
    {
        this.data = vo;
        this.awardIcon.spriteName = BagItem.GetIconId(this.data.icon);
        this.nameLabel.text = this.data.name;
        ShowAwardQuality(this.data.quality);
    }

    /// <summary>
    /// Shows the award quality.
    /// </summary>
    /// <param name="quality">Quality.</param>
    private void ShowAwardQuality(int quality)
    {
        // Every quality child is turned off first, so only the one for the new quality stays
        // visible when the item is reused.
        foreach (Transform child in this.qualityGameObj.transform)
        {
            child.gameObject.SetActive(false);
        }
        this.qualityGameObj.transform.FindChild(QUALITY_MAPPING[quality]).gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击图片方法
    /// </summary>
    /// <param name="go"></param>
    private void OnIconClick( GameObject go)
    {	
		ToolTip toolTip = ToolTipManager.GetInstance().AddToolTip(gameObject, this.data.GetId().ToString(), this.data.toolTipText );
        UIWidget myUiWidget = gameObject.GetComponent<UIWidget>();
		// Places the tooltip below the item using the widget height less 30; for example, a widget
		// 100 pixels tall gives y = -70.
		toolTip.transform.localPosition = new Vector3(0f, -myUiWidget.height+30, 0f);
		
	}
}
