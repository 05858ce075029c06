using UnityEngine;

/// <summary>
/// Marks the store reference panel that GameUIController holds.
/// </summary>
public class GUI_StoreRef : MonoBehaviour
{
}
