// Stand-in for FingerGestures' TBDragOrbit (the camera's drag-to-orbit script): only the sensitivities the
// scripts set; 0 locks the camera.
using UnityEngine;

public class TBDragOrbit : MonoBehaviour
{
	public float yawSensitivity = 80;
	public float pitchSensitivity = 80;
}
