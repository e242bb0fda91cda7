/// <summary>
/// The kind of each ball in InGamecontroller.BallsTypeList. It names no member: the only
/// use casts the int stored in PlayerPrefs back to this type.
/// </summary>
public enum BALL_TYPE
{
}
