using UnityEngine;

namespace OSM
{
    /// <summary>
    /// A quest giver in the scene; Info is the mission it gives.
    /// </summary>
    public class OSMQuestGiver : MonoBehaviour
    {
        public OSMMissionInfo Info = new OSMMissionInfo();
    }
}
