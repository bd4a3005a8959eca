using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Moves and turns the helicopter from the keyboard axis and the two on-screen sliders.
/// </summary>
[Serializable]
public class HelicopterControlScript : MonoBehaviour
{

	public GameObject main_Rotor_GameObject;
	public GameObject tail_Rotor_GameObject;
	public float max_Rotor_Force;
	private float rotor_Velocity;
	private float rotor_Rotation;
	public float max_tail_Rotor_Force;
	public float max_Tail_Rotor_Velocity;
	private float tail_Rotor_Velocity;
	private float tail_Rotor_Rotation;
	public float forward_Rotor_Torque_Multiplier;
	public float sideways_Rotor_Torque_Multiplier;
	public int w;
	public int h;
	public float HSliderValue;
	public float VSliderValue;
	public Quaternion to;
	[NonSerialized]
	public static float max_Rotor_Velocity = 7200;
	[NonSerialized]
	public static bool main_Rotor_Active = true;
	[NonSerialized]
	public static bool tail_Rotor_Active = true;

	public HelicopterControlScript()
	{
		max_Rotor_Force = 22241.107f;
		max_tail_Rotor_Force = 15000;
		max_Tail_Rotor_Velocity = 2200;
		forward_Rotor_Torque_Multiplier = 0.5f;
		sideways_Rotor_Torque_Multiplier = 0.5f;
	}

	public virtual void Start()
	{
		w = Screen.width;
		h = Screen.height;
	}

	public virtual void FixedUpdate()
	{
		var hit = new RaycastHit();
		Physics.Raycast(transform.position - Vector3.up, -Vector3.up, out hit);
		// A miss leaves distance at 0, so no ground below also counts as too low and lifts the
		// craft.
		if (hit.distance <= 30)
		{
			// Lerp by deltaTime moves about 5 * deltaTime units per step, a gentle climb.
			transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.up*5), Time.deltaTime);
		}
		if (Input.GetAxis("Vertical") != 0)
		{
			print("vertical");
			// Moves along world forward, not the craft's facing.
			transform.position = Vector3.Slerp(transform.position, transform.position + ((Vector3.forward*Input.GetAxis("Vertical"))*15), Time.deltaTime);
		}
		// Negative factor makes slider up move toward world -Z; a centered slider adds nothing.
		transform.position = Vector3.Lerp(transform.position, transform.position + ((Vector3.forward*VSliderValue)*-10), Time.deltaTime);
		// rotation.x/z are quaternion parts in -1..1, not degrees, so the tilt is set mostly by the
		// sliders. The yaw target runs ahead of the current heading, under half a turn, since the
		// lerp takes the short way round. Example: HSliderValue 1 aims 175 degrees off the heading,
		// so the craft keeps turning, and rolls -15.
		to = Quaternion.Euler(transform.rotation.x + (VSliderValue * -15), transform.eulerAngles.y + (HSliderValue * -175), transform.rotation.z + (HSliderValue * -15));
		// Eases a fraction of the way to the target each physics step instead of snapping.
		transform.rotation = Quaternion.Lerp(transform.rotation, to, Time.deltaTime * 0.5f);
	}

	public virtual void OnGUI()
	{
		// Both sliders span -1..1 and keep their value until dragged again.
		HSliderValue = GUI.HorizontalSlider(new Rect(w * 0.1f, h * 0.9f, w * 0.8f, h * 0.1f), HSliderValue, -1, 1);
		VSliderValue = GUI.VerticalSlider(new Rect(w * 0.9f, h * 0.1f, w * 0.1f, h * 0.8f), VSliderValue, -1, 1);
	}

	public virtual void Main()
	{
	}
}
