/*
 * Ends the "RegestDayCommand" loading indicator when the register-cycle reply arrives. The reply
 * is parsed, but its content is not used.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.IO;


public class RegestDayCommand : MacroCommand
{
    override public void Execute(INotification notification)
    {
        base.Execute(notification);
        Packet p = notification.Body as Packet;
        Stream stream = p.generateStream();
        // Parse errors are swallowed so that EndLoading still runs.
        try
        {
            ProtoBuf.Serializer.Deserialize<Activity.HPRegisterCycleRet>(stream);
        }
        catch { }

        LoadingMCManager.Instance.EndLoading(LOADING_NAME);
    }

    public static string LOADING_NAME = "RegestDayCommand";
}
