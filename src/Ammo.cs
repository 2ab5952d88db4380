/*
 * Copies a vp_Inventory on the same object into public strings every frame. The display name of
 * the last non-null unit bank goes to WeaponName. The counts of the unit types named bullet, Mine
 * and machinegun bullet go to guns_bullets, mines and machinegun_bullets.
 */
using UnityEngine;

public class Ammo : MonoBehaviour
{
public string WeaponName;

public int g_b, mg_b, mn;

public string guns_bullets = "0",machinegun_bullets = "0",mines = "0";

private vp_Inventory m_Inventory = null;

void Awake ()
{
	this.m_Inventory = transform.GetComponent<vp_Inventory>();
}




void Update()
{
	
	
	if (this.m_Inventory == null)
	{
		return;
	}

	foreach (vp_UnitBankInstance bank in this.m_Inventory.UnitBankInstances)
	{
		if (bank == null)
		{
			continue;
		}
		this.WeaponName = bank.Type.DisplayName;
	}
	foreach (vp_ItemInstance item in this.m_Inventory.ItemInstances)
	{
		if (item == null)
		{
			continue;
		}
	}
	foreach (vp_UnitBankInstance bank in this.m_Inventory.UnitBankInstances)
	{
		if (bank == null)
		{
			continue;
		}
		if (bank.UnitType.DisplayName == "bullet")
		{
			this.guns_bullets = this.m_Inventory.GetItemCount(bank.UnitType).ToString();
		}
		if (bank.UnitType.DisplayName == "Mine")
		{
			this.mines = this.m_Inventory.GetItemCount(bank.UnitType).ToString();
		}
		if (bank.UnitType.DisplayName == "machinegun bullet")
		{
			this.machinegun_bullets = this.m_Inventory.GetItemCount(bank.UnitType).ToString();
		
		}
		// g_b and mg_b latch once, to 19 and 50, when the counts first reach those amounts; for
		// example, 25 bullets sets g_b to 19. The parse succeeds because the strings start as "0"
		// and hold only numbers.
		if (this.g_b == 0 && int.Parse(this.guns_bullets) >= 19)
		{
		this.g_b = 19;
		}
		if (this.mg_b == 0 && int.Parse(this.machinegun_bullets) >= 50)
		{
		this.mg_b = 50;
		}

	}

}
}
