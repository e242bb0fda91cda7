/// <summary>
/// The music MySound plays and stops.
/// </summary>
public enum SOUND_CLIP
{
    MAIN_MENU,
    INGAME_CROWD_MUSIC,
}
