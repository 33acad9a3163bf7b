/*
 * Base for battle commands that gives subclasses shortcuts to the battle model, the shared action
 * parser, and the battle and map mediators. Each property looks up its target on every read
 * instead of caching it, so a mediator registered or removed later is seen on the next access.
 */
using UnityEngine;
using PureMVC.Interfaces;

/// <summary>
/// 战斗命令
/// </summary>
public abstract class BaseBattleCommand : BaseCommand 
{
    protected BaseBattleCommand() : base()
    {
    }

    /// <summary>
    /// 战斗模型
    /// </summary>
    protected BattleModel battleModel
    {
        get
        {
            return modelManager.GetModel<BattleModel>();
        }
    }

    /// <summary>
    /// 获取战斗操作指令解析器
    /// </summary>
    protected BattleActionParser battleActionParser
    {
        get
        {
            return BattleActionParser.GetInstance();
        }
    }
	
	/// <summary>
	/// 获取战斗界面类。
	/// </summary>
	protected BattleViewMediator battleViewMediator
	{
		get
		{
			// The as cast yields null when the object is not a BattleViewMediator, which is why
			// subclasses null-check before use.
			return this.RetrieveMediator("BattleViewMediator") as BattleViewMediator;
		}
	}
	
	/// <summary>
	/// 获取地图界面类。
	/// </summary>
	protected MapViewMediator mapViewMediator
	{
		get
		{
			return this.RetrieveMediator("MapViewMediator") as MapViewMediator;
		}
	}
}
