// A small working replacement for the touch-controls asset's CFInput: the touch stick and its buttons are the
// host's, so it reads the engine stand-in's Input.
using UnityEngine;

public static class CFInput
{
	public static float GetAxis(string name) => Input.GetAxis(name);

	public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
}
