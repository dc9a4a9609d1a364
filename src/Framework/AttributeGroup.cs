using System.Collections.Generic;
using UnityEngine;

namespace Framework.Attributes
{
    /// <summary>
    /// An actor's stats by name.
    /// </summary>
    public class AttributeGroup : MonoBehaviour
    {
        public readonly Dictionary<string, float> baseValues = new Dictionary<string, float>();

        /// <summary>
        /// Sets the stat's base value.
        /// </summary>
        public void SetBaseValue(string name, float value, bool resetValue)
        {
            baseValues[name] = value;
        }
    }
}
