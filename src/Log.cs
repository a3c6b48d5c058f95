/*
 * Short static wrappers that forward a message to Unity's Debug log at info, warning or error
 * level.
 */
using UnityEngine;

/// <summary>
/// 日志
/// </summary>
public class Log
{
    public static void L(object message) { Debug.Log(message); }
    public static void W(object message) { Debug.LogWarning(message); }
    public static void E(object message) { Debug.LogError(message); }
}
