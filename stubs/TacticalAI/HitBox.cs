// Stand-in for TacticalAI's hit box: the part of an enemy that is shot, with the enemy's health and
// a record of who attacks it.
using UnityEngine;

namespace TacticalAI
{
    public class EnemyHealth : MonoBehaviour
    {
        public float health = 100f;
    }

    public class HitBox : MonoBehaviour
    {
        public EnemyHealth myScript;
        public string attackerName;

        /// <summary>Records who attacks; null clears it.</summary>
        public void Attacker(string name)
        {
            attackerName = name;
        }
    }
}
