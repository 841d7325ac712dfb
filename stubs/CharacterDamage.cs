// Stand-in for the character asset's CharacterDamage: only the hit points that the levels read.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 100;
}
