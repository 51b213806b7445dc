// Stand-in for the shooter asset's CharacterHealth: just the health that the scripts read and set.
using UnityEngine;

namespace CoverShooter
{
    public class CharacterHealth : MonoBehaviour
    {
        public float Health = 100;
        public float MaxHealth = 100;
    }
}
