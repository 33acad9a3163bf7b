/*
 * Displays one ring entry. show reads the ringData stored under "PROTO_VO", fills the name label
 * and icon sprite, and keeps the record for GetData.
 */
using UnityEngine;

public class HaloItem : KUIContent {
    private ringData rdata;
    public UISprite icon;
    public UILabel Name;
    public GameObject effectObj;
    public override void show(Params param) {
        base.show(param);
        rdata = param.Get("PROTO_VO") as ringData;
        Name.text = rdata.name;
        icon.spriteName = GameUtil.GetIconId(rdata.icon);
    }

    public void UpdateEffecActive(bool IsActive) {
        GameUtil.UpdateActive2Object(effectObj, IsActive);
    }

    public ringData GetData() {
        return rdata;
    }
}
