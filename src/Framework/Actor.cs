using UnityEngine;

namespace Framework.Character
{
    /// <summary>
    /// A fighter on the battlefield: its team and how it moves.
    /// </summary>
    public class Actor : MonoBehaviour
    {
        public int team;
        public MovementEngine MovementEngine = new MovementEngine();

        public void ChangeTeam(int team)
        {
            this.team = team;
        }
    }

    [System.Serializable]
    public class MovementEngine
    {
        public bool UsingObstacleDetection = true;
        public bool UsingUnstuck = true;
        public MovementBound MovementBound = new MovementBound();
    }

    /// <summary>
    /// The box an actor may move in.
    /// </summary>
    [System.Serializable]
    public class MovementBound
    {
        public float XHigh, XLow, YHigh, YLow;
    }
}
