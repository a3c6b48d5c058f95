using UnityEngine;

/// <summary>
/// 弹窗基类
/// </summary>
public class PopUpBase : MonoBehaviour
{
}
