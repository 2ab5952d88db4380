// Stand-in for the FPS kit the game's scripts call (the vp_* classes): inventory, hitscan bullet,
// weapons, the player's weapon switch, crosshair and HUD. Called members only, doing the real work.
using System.Collections.Generic;
using UnityEngine;

public class vp_ItemType
{
	public string DisplayName;
}

public class vp_UnitType : vp_ItemType { }

public class vp_UnitBankType : vp_ItemType { }

public class vp_ItemInstance
{
	public vp_ItemType Type;
}

/// <summary>A weapon's magazine: Count units of UnitType loaded.</summary>
public class vp_UnitBankInstance : vp_ItemInstance
{
	public vp_UnitType UnitType;
	public int Count;
}

public class vp_Inventory : MonoBehaviour
{
	public List<vp_UnitBankInstance> UnitBankInstances = new List<vp_UnitBankInstance>();
	public List<vp_ItemInstance> ItemInstances = new List<vp_ItemInstance>();

	/// <summary>Items held of this type, plus units of it loaded in the unit banks.</summary>
	public int GetItemCount(vp_ItemType type)
	{
		int count = 0;
		foreach (vp_ItemInstance item in ItemInstances) if (item.Type == type) count++;
		foreach (vp_UnitBankInstance bank in UnitBankInstances) if (bank.UnitType == type) count += bank.Count;
		return count;
	}
}

/// <summary>
/// When it starts it casts a ray along its forward, keeps the hit, sends EnemyHit and Damage up
/// from what it hit, and goes away.
/// </summary>
public class vp_HitscanBullet : MonoBehaviour
{
	public static RaycastHit hit;
	public static int Damage = 1;
	public float Range = 100;

	void Start()
	{
		if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
		{
			hit.collider.gameObject.SendMessageUpwards("EnemyHit", null, SendMessageOptions.DontRequireReceiver);
			hit.collider.gameObject.SendMessageUpwards("Damage", (float)Damage, SendMessageOptions.DontRequireReceiver);
		}
		Destroy(gameObject);
	}
}

public class vp_FPWeapon : MonoBehaviour { }

/// <summary>Sits on a weapon; which_weapon is the weapon now wielded.</summary>
public class vp_FPWeaponShooter : MonoBehaviour
{
	public static vp_FPWeapon which_weapon;

	void Start()
	{
		which_weapon = GetComponent<vp_FPWeapon>();
	}
}

/// <summary>The player's input; Player carries the weapon switch.</summary>
public class vp_FPInput : MonoBehaviour
{
	public vp_FPPlayerEventHandler Player { get { return new vp_FPPlayerEventHandler(transform); } }
}

public class vp_FPPlayerEventHandler
{
	public readonly vp_SetWeaponActivity SetWeapon;
	public vp_FPPlayerEventHandler(Transform player) { SetWeapon = new vp_SetWeaponActivity(player); }
}

/// <summary>Wields the player's weapon whose name starts with the number and puts the others away.</summary>
public class vp_SetWeaponActivity
{
	readonly Transform player;
	public vp_SetWeaponActivity(Transform player) { this.player = player; }

	public bool TryStart(int weapon)
	{
		List<vp_FPWeapon> weapons = new List<vp_FPWeapon>();
		Collect(player, weapons);
		bool found = false;
		foreach (vp_FPWeapon w in weapons)
		{
			bool wield = w.name.StartsWith(weapon.ToString());
			w.gameObject.SetActive(wield);
			if (wield) { vp_FPWeaponShooter.which_weapon = w; found = true; }
		}
		return found;
	}

	static void Collect(Transform t, List<vp_FPWeapon> weapons)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			vp_FPWeapon w = t.GetChild(i).GetComponent<vp_FPWeapon>();
			if (w != null) weapons.Add(w);
			Collect(t.GetChild(i), weapons);
		}
	}
}

public class vp_SimpleCrosshair : MonoBehaviour { }

public class vp_SimpleHUD : MonoBehaviour { }
