using UnityEngine;

/// <summary>The world boss battle's screen; the spawner only holds it.</summary>
public class UIWorldBoss : MonoBehaviour
{
}
