/// <summary>
/// The player's alliance (guild) state.
/// </summary>
public class AllianceModel : BaseModel
{
    public bool HasAlliance;
}
