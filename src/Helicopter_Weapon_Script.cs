using System;
using UnityEngine;

/// <summary>
/// The Player's gun: keeps the crosshair point, the mission's targets and the health, and fires a
/// shell on the trigger.
/// </summary>
[Serializable]
public class Helicopter_Weapon_Script : MonoBehaviour
{

	public Camera GameCamera;
	public GameObject ShellPrefab;
	public Transform Muzzle;
	/// <summary>
	/// Where the game camera's centre ray hits, else a far point on that ray; BulletProjectile
	/// reads it when it starts.
	/// </summary>
	public Vector3 CrossHairTargetPos;
	/// <summary>
	/// The troops still standing; GamePlayGUI reads its length.
	/// </summary>
	public UnityScript.Lang.Array TargetObjects;
	public int No_of_Targets;
	/// <summary>
	/// Static, so the troops lower it without a reference; full at the start of each mission.
	/// </summary>
	[NonSerialized]
	public static int HealthValue;

	public virtual void Start()
	{
		HealthValue = 100;
		TargetObjects = new UnityScript.Lang.Array(GameObject.FindGameObjectsWithTag("Enemy"));
		No_of_Targets = TargetObjects.length;
	}

	public virtual void Update()
	{
		var hit = new RaycastHit();
		Vector3 origin = GameCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		if (Physics.Raycast(origin, GameCamera.transform.forward, out hit))
		{
			CrossHairTargetPos = hit.point;
		}
		else
		{
			CrossHairTargetPos = origin + GameCamera.transform.forward * 1000;
		}
		for (int i = TargetObjects.length - 1; i >= 0; i--)
		{
			SoldiersScript soldier = (SoldiersScript) ((GameObject) TargetObjects[i]).GetComponent("SoldiersScript");
			if (soldier.Destroyed)
			{
				TargetObjects.RemoveAt(i);
			}
		}
		// A touch counts as mouse button 0.
		if (Input.GetMouseButtonDown(0))
		{
			Instantiate(ShellPrefab, Muzzle.position, Muzzle.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
