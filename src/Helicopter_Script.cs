using System;
using UnityEngine;

/// <summary>
/// Flies the helicopter forward while moveForward is set.
/// </summary>
[Serializable]
public class Helicopter_Script : MonoBehaviour
{

	/// <summary>
	/// Static, so GamePlayGUI sets it without a reference; it is set on every PLAY frame.
	/// </summary>
	[NonSerialized]
	public static bool moveForward;
	public float speed;

	public Helicopter_Script()
	{
		speed = 10;
	}

	public virtual void Update()
	{
		if (moveForward)
		{
			transform.position += transform.forward * (speed * Time.deltaTime);
		}
	}

	public virtual void Main()
	{
	}
}
