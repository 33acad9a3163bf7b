/*
 * Routes role-related server replies by opcode. A role creation result switches panels or shows a
 * name notice. Replace, baptize and info-change replies are re-dispatched as model events, and a
 * generic response opens a chat popup. Every packet, whether handled or not, then ends the
 * "RoleCommand" loading indicator.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ProtoBuf;
using UnityEngine;

public class RoleCommand : MacroCommand
{

    public const string ROLE_BAPTIZE_M = "RoleCommand.ROLE_BAPTIZE_M";
    public const string ROLE_REPLACE_M = "RoleCommand.ROLE_REPLACE_M";
    public const string LOADING_NAME = "RoleCommand";


    override public void Execute(INotification notification)
    {
        base.Execute(notification);
        Packet p = notification.Body as Packet;
        // Unlike RechargeCommand, this switches on the opcode directly.
        switch (p.getOpcode())
        {
            case (int)ProtoDef.SubRole.SC_HP_ROLE_CREATE:
                Player.HPRoleCreateRet createRet = ProtoBuf.Serializer.Deserialize<Player.HPRoleCreateRet>(p.generateStream());
                // Status 0 closes the creation screen and shows the loading panel, and status 7
                // reports a taken name. Any other status does nothing here.
                if (createRet.status == 0)
                {
                    UIManager.Instance.HidePanel(UIManager.UIType.CreateRoleContent);
                    UIManager.Instance.ShowPanel(UIManager.UIType.Loading);
                }
                else if (createRet.status == 7)
                {
                    NoticeManager.Instance.pushNotice(DataManager.Instance.parseLanSymbol("@NameAlreadyExists"));
                }
                break;

            case (int)ProtoDef.SubRole.SC_HP_ROLE_REPLACE:
                ModelManager.Instance.Dispach(RoleModel.FIGHTING_ROLE, null);
                break;

            case (int)ProtoDef.SubRole.SC_HP_ROLE_BAPTIZE:
                // The parsed reply reaches listeners under the key "PROTO_VO".
                RoleOpr.HPRoleBaptizeRet baptizeRet = ProtoBuf.Serializer.Deserialize<RoleOpr.HPRoleBaptizeRet>(p.generateStream());
                KEventArgs args = new KEventArgs();
                args.Set("PROTO_VO", baptizeRet);
                ModelManager.Instance.Dispach(ROLE_BAPTIZE_M, args);
                break;

            case (int)ProtoDef.SubRole.SC_HP_ROLE_BAPTIZE_REPLACE:
                ModelManager.Instance.Dispach(ROLE_REPLACE_M, null);
                break;

            case (int)ProtoDef.Response.SC_HP_Response:
                // 响应[101]
                Chat.HPChatMsg talk = ProtoBuf.Serializer.Deserialize<Chat.HPChatMsg>(p.generateStream());

                GameObject popObj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.ChatContent]);
                Params param = new Params();
                param.Set("chat", talk);
                UIManager.Instance.PopUI(popObj, param);
                break;

            case (int)ProtoDef.SubRole.SC_HP_ROLE_INFO_CHANGE:
                ModelManager.Instance.kDispatcher.Dispach("AccountUIContentReflash", null);
                break;

            default:
                break;
        }
        // Runs after every branch, including default.
        LoadingMCManager.Instance.EndLoading(LOADING_NAME);
    }
}
