using UnityEngine;

/// <summary>The Dead City battle's screen; the spawner only holds it.</summary>
public class DeadCityGamePlay : MonoBehaviour
{
}
