/*
 * Plain serializable record of one weapon's stats and ammo counters, filled only by its
 * constructor.
 */
using UnityEngine;

[System.Serializable] public class Weapon  {
		public string name;
		public float damage;
		public float fireRate;
		public int reloadSpeed;
		public int ammoCapacity;
		public int totalAmmo;
		public string weaponDescription;
	
		public int remainingBullets;
		public int totalBullets;
		public int  curBullet;
	
		public Weapon(string name, float damage, float fireRate, int reloadSpeed, int ammoCapacity, int totalAmmo, string weaponDescription) {
			this.name = name;
			this.damage = damage;
			this.fireRate = fireRate;
			this.reloadSpeed = reloadSpeed;
			this.ammoCapacity = ammoCapacity;
			this.totalAmmo = totalAmmo;
			this.weaponDescription = weaponDescription;
		
			// Counts the loaded clip on top of the reserve: capacity 30 and totalAmmo 90 give
			// totalBullets 120, while remainingBullets starts at 90.
			this.totalBullets = totalAmmo + ammoCapacity;
			this.remainingBullets = totalAmmo;		
		}
}
