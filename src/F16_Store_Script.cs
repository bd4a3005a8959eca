/*
 * Deactivates this object on Awake unless its name equals the player's chosen helicopter, leaving
 * only that craft's object active.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class F16_Store_Script : MonoBehaviour
{

	public F16_Store_Script()
	{
	}

	public virtual void Awake()
	{
		if (AppLevelData.PlayerHelicopter != this.gameObject.name)
		{
			this.gameObject.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
