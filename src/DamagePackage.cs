/*
 * Payload sent with ApplyDamage messages: the damage amount plus the sending object.
 */
using UnityEngine;

public struct DamagePackage
{
	public int Damage;
	public GameObject Owner;
}
