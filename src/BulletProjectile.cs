/*
 * Launches the projectile on a ballistic arc toward the player's crosshair point and, on its first
 * impact, blasts nearby rigidbodies. Start reads the target from the Player-tagged object's weapon
 * script and picks a flight time. calculateBestThrowSpeed turns that time into a velocity, which
 * is applied once; physics then carries the shell until OnCollisionEnter.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BulletProjectile : MonoBehaviour
{

	private float TimeToTarget;

	private Vector3 targetPos;

	private Animator animator;

	public BulletProjectile()
	{
		TimeToTarget = 0.4f;
	}

	public virtual void Start()
	{
		var helicopterWeaponScript = (Helicopter_Weapon_Script) GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script");
		targetPos = helicopterWeaponScript.CrossHairTargetPos;
		// A squared distance of 90000 means 300 units: closer targets get 0.2 s of flight instead
		// of 0.4, so near shots fly faster with less arc.
		if ((targetPos - transform.position).sqrMagnitude < 90000)
		{
			TimeToTarget = 0.2f;
		}
		Vector3 generatedForce = calculateBestThrowSpeed(transform.position, targetPos, TimeToTarget);
		GetComponent<Rigidbody>().AddForce(generatedForce, ForceMode.VelocityChange);
	}

	/// <summary>
	/// Solves constant-gravity motion for the launch velocity that reaches target after exactly
	/// timeToTarget seconds: horizontal speed is distance over time, and vertical speed adds half
	/// of g times t to cancel the drop. Example: 100 units away on level ground, at t 0.4 and g
	/// 9.81, gives 250 horizontal and 1.96 up.
	/// </summary>
	public virtual Vector3 calculateBestThrowSpeed(Vector3 origin, Vector3 target, float timeToTarget)
	{
		var toTarget = target - origin;
		var toTargetXZ = toTarget;
		toTargetXZ.y = 0;

		float y = toTarget.y;
		float xz = toTargetXZ.magnitude;

		float t = timeToTarget;
		float v0y = y / t + 0.5f * Physics.gravity.magnitude * t;
		float v0xz = xz / t;

		Vector3 result = toTargetXZ.normalized;
		result *= v0xz;
		result.y = v0y;

		return result;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Destroy is deferred to frame end, so the blast below still runs, once, at the first
		// contact point.
		foreach (var contact in collision.contacts)
		{
			Destroy(gameObject);
			Destroy(this);

			float radius = 10F;
			float power = 1000f;
			Vector3 explosionPos = contact.point;
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			foreach (Collider hit in colliders)
			{
				if (!hit || !hit.GetComponent<Rigidbody>())
				{
					continue;
				}
				if (hit.name.Equals("Marine_Troop_rifle") || hit.name.Equals("Marine_Troop_RocketGun"))
				{
					SoldiersScript soldier = (SoldiersScript) hit.gameObject.GetComponent("SoldiersScript");
					soldier.Destroyed = true;
				}
				// Clearing constraints frees any frozen axes so the blast can move and spin the
				// body.
				hit.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f);
			}
			break;
		}
	}

	public virtual void DestroyObject()
	{
		Destroy(gameObject);
		Destroy(this);
	}

	public virtual void Main()
	{
	}
}
