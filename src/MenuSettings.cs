/// <summary>
/// Menu state that the level scripts read: the level number that the saved tap keys carry.
/// </summary>
public class MenuSettings
{
    public static int NowLevelId = 0;
}
