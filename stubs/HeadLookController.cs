// Stand-in for the head-look sample's HeadLookController: only the weight (0 to 1) with which the dragon's
// head follows its target.
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
	public float effect = 1;
}
