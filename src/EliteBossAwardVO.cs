/// <summary>
/// One award of an elite boss as its list item shows it.
/// </summary>
public class EliteBossAwardVO
{
    public int id;
    public string name;
    public string icon;
    public int quality;
    public string toolTipText;

    public int GetId()
    {
        return id;
    }
}
