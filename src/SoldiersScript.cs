using System;
using UnityEngine;

/// <summary>
/// A troop on the ground: until a blast destroys it, it fires at the Player in range.
/// </summary>
[Serializable]
public class SoldiersScript : MonoBehaviour
{

	/// <summary>
	/// Set by BulletProjectile's blast; Helicopter_Weapon_Script then drops this target.
	/// </summary>
	public bool Destroyed;
	public EnemyStates State;
	public float Range;
	public float FireInterval;
	public int Damage;
	private float nextShotTime;
	private Transform player;

	public SoldiersScript()
	{
		Range = 150;
		FireInterval = 1;
		Damage = 5;
	}

	public virtual void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		nextShotTime = Time.time + FireInterval;
	}

	public virtual void Update()
	{
		if (Destroyed)
		{
			State = EnemyStates.DEAD;
		}
		else if (Vector3.Distance(transform.position, player.position) > Range)
		{
			State = EnemyStates.IDLE;
		}
		else
		{
			State = EnemyStates.FIRE;
			if (Time.time >= nextShotTime)
			{
				nextShotTime = Time.time + FireInterval;
				// Health never goes below 0, which GamePlayGUI reads as a failed mission.
				Helicopter_Weapon_Script.HealthValue = Math.Max(0, Helicopter_Weapon_Script.HealthValue - Damage);
			}
		}
	}

	public virtual void Main()
	{
	}
}
