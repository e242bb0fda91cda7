/*
 * Shared static strings holding the current user's login details.
 */
using UnityEngine;

public class ConstantUserLogin
{
    public static string userName = string.Empty;
    public static string emailId = string.Empty;
    public static string Uniqueid = string.Empty;
    public static string password = string.Empty;
}
