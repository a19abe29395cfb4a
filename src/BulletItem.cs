/*
 * Plain serializable record holding a prefab, sprite name, damage and coin values.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletItem {
  public GameObject bulletPrefabs;
  public string gunSpriteName;
  public int damage;

  public int coin;
}
