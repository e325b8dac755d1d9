// Stand-in for the Standard Assets' ThirdPersonCharacter: no animation or physics; Move turns the
// body toward the move, as AICharacterControl's comment says.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
		public void Move (Vector3 move, bool crouch, bool jump)
		{
			if (move.magnitude > 0) {
				transform.forward = move.normalized;
			}
		}
	}
}
