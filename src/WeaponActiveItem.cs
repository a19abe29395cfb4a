/*
 * Pairs a weapon level with a bullet level, as serializable data.
 */
using UnityEngine;

[System.Serializable]
public class WeaponActiveItem 
{
	public int weaponLevel;
	public int bulletLevel;

	/// <summary>
	/// With no arguments, both levels are set to -1.
	/// </summary>
	public WeaponActiveItem()
	{
		weaponLevel = -1;
		bulletLevel = -1;
	}

	public WeaponActiveItem(int _weaponLevel, int _bulletLevel)
	{
		weaponLevel = _weaponLevel;
		bulletLevel = _bulletLevel;
	}
}
