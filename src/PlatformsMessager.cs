/*
 * Holds one platform message-type key and a holder for an id string.
 */
using UnityEngine;

public class PlatformsMessageType
{
    /// <summary>
    /// 获取机器码
    /// </summary>
    public const string UUID = "get_unique_user_id";
}

public class UdidStruct
{
    public string id = "";
}
