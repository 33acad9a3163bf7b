using PureMVC.Patterns;

/// <summary>
/// Base of the models; ModelManager keeps one of each. Models tell the views through notifications.
/// </summary>
public class BaseModel : Notifier
{
}
