/*
 * Draws the touch HUD and handles its buttons. OnGUI scales a 1280x800 layout to the screen, draws
 * the health bar and ammo icons, and reacts to pause, weapon, zoom, crouch, stand and mine-fire
 * buttons. A button is hidden by giving its rect zero width or height, and shown by giving it a
 * size again. Weapon buttons call SetWeapon.TryStart with a slot number. health() lowers
 * HealthValue on every second call and enables the death menu's PlayerDied component once health
 * reaches zero.
 */
using UnityEngine;

public class player_button_controls : MonoBehaviour {
	
	/// <summary>
	/// This is the layout size for every Rect. A 1920x1200 screen gives a scale of 1.5 on both
	/// axes.
	/// </summary>
	private float native_width = 1280f;
    private float native_height = 800f;
    
    public GameObject pause;
	public GameObject Playerbody;
	public GameObject PlayerDied;
	
	public GUIStyle Joystick;
	public Rect J_pos;
	
	public GUIStyle Health;
	public Rect h_pos;
	
	public GUIStyle HealthBar;
	public Rect hb_pos;
	
	public GUIStyle Firebtn;
	public Rect f_pos;
	
	public GUIStyle Bullet;
	public Rect b_pos;
	
	public GUIStyle Bullet1;
	public Rect b1_pos;

	public GUIStyle Bullet2;
	public Rect b2_pos;
	
	public GUIStyle Rocket;
	public Rect rk_pos;
	
	public GUIStyle Rocket1;
	public Rect rk1_pos;
	
	public GUIStyle Rocket2;
	public Rect rk2_pos;

	public GUIStyle Zoombtn;
	public Rect z_pos;
	
	public GUIStyle Crouchbtn;
	public Rect c_pos;
	
	public GUIStyle Standbtn;
	public Rect s_pos;
	
	public GUIStyle Weapnsbtn;
	public Rect w_pos;
	
	public GUIStyle Pistolbtn;
	public Rect pl_pos;
	
	public GUIStyle Revolverbtn;
	public Rect r_pos;
	
	public GUIStyle MachineGunbtn;
	public Rect mg_pos;
	
	public GUIStyle Rocketbtn;
	public Rect rl_pos;

	public GUIStyle Minebtn;
	public Rect mn_pos;
	
	public GUIStyle Minefirebtn;
	public Rect mnf_pos;
	
	public GUIStyle Gernadebtn;
	public Rect g_pos;
	
	public GUIStyle Pausebtn;
	public Rect p_pos;
	
	public bool z_click = true;
	public bool c_click = true;
	
	public bool fire;
	public bool zoom;
	
	public bool hit_flag = true;
	
	public Rect[] pos;
	public bool menucheck= true;
	public bool weaponpressed;
	private bool check = true;
	private bool pistol_flag;
	private bool revolver_flag;
	private bool machinegun_flag;
	private bool rocketlauncher_flag;
	private bool gernade_flag;
	private bool mine_flag;
	public  int HealthValue=250;
	
	public float healthbar_pos=50;
	
	public GameObject mine;
	public GameObject mine_pos;
	
	public GameObject gernade;
	public GameObject gernade_pos;
	
	public int i;
	
	private int pl_b;
	private int pl_c;
	
	private int r_b;
	private int r_c;
	
	private int mg_b;
	private int mg_c;
	
	private int rl_b;
	private int rl_c;
	
	private int g_b;
	private int g_c;
	
	private int mn_b;
	private int mn_c;
	
	
	void Start () {
		
		PlayerDied = GameObject.FindGameObjectWithTag("DieMenu");
		
		// Rect is a struct, so pos holds copies of the six weapon button rects as they were at
		// Start: pistol, revolver, machine gun, rocket launcher, grenade, mine. Later changes to
		// those fields do not reach pos.
		pos = new Rect[6];
		pos[0]= pl_pos;
		pos[1]= r_pos;
		pos[2] = mg_pos;
		pos[3]= rl_pos;
		pos[4]= g_pos;
		pos[5]= mn_pos;
		
	}
	
	void Update ()
	{
	
		if(GameObject.Find("BloodEffect(Clone)")) 
		{
			Destroy(GameObject.Find("BloodEffect(Clone)"),1f);	
		}
		
		// These flags are only ever set to true here, so once a weapon name has been seen its flag
		// stays set.
		switch(this.gameObject.GetComponent<Ammo>().WeaponName)
		{
			case "pistol":
			pistol_flag = true;
			break;
			
			case "revolver":
			revolver_flag = true;
			break;
			
			case "machinegun":
			machinegun_flag = true;
			break;
			
			case "RocketLauncher":
			rocketlauncher_flag = true;
			break;
			
			case "Gernade":
			gernade_flag = true;
			break;
			
			case "Mine":
			mine_flag = true;
			break;
			
		}
		
		if(Input.touchCount > 0)
		{
			foreach(Touch t in Input.touches)
			{
				if(t.phase == TouchPhase.Ended)
				{
					check = true;
				}
			}
		}
	}	
	
	void OnGUI()
	{
		float scaleX =Screen.width / native_width;
     	float scaleY = Screen.height / native_height;
    	GUI.matrix = Matrix4x4.TRS( new Vector3(0,0,0), Quaternion.identity, new Vector3(scaleX, scaleY, 1)); 
		
		// The bar is as wide as HealthValue in layout units: 250 at full health, 225 after one
		// hit. The x change is applied after drawing, so a new healthbar_pos shows on the next
		// OnGUI pass.
		hb_pos.width = HealthValue;
		GUI.Box(hb_pos,"",HealthBar);
		hb_pos.x = healthbar_pos;
		
		GUI.Box(h_pos,"",Health);
		

			GUI.Box(b_pos,"",Bullet);
			GUI.Box(b1_pos,"",Bullet1);
			GUI.Box(b2_pos,"",Bullet2);

			GUI.Box(rk_pos,"",Rocket);
			GUI.Box(rk1_pos,"",Rocket1);
			GUI.Box(rk2_pos,"",Rocket2);
		
			GUI.Button(J_pos,"",Joystick);
		
		
		// The active weapon is matched by its string form. With the mine active, the normal fire
		// button shrinks to zero and the mine-fire button grows to 120x150. Any other weapon gives
		// the reverse.
		if(vp_FPWeaponShooter.which_weapon.ToString() == "6Mine (vp_FPWeapon)")
		{
		
		mnf_pos.height = 150;
		mnf_pos.width = 120;
		
		f_pos.height = 0;
		f_pos.width = 0;
		}
		
		else
		{
		f_pos.height = 150;
		f_pos.width = 120;
		
		mnf_pos.height = 0;
		mnf_pos.width = 0;
		}
		
		
		if(GUI.Button(p_pos,"",Pausebtn))
		{
			// Setting the time scale to zero freezes time-scaled play until Resume sets it back to
			// 1.
			Time.timeScale = 0;
			pause.SetActive(true);	
			AdmobAdds.Load_Interstitial();
		}
		
		else if(GUI.Button(mg_pos,"",MachineGunbtn))
		{
			// The machine gun button hides itself and shows the rocket launcher button in its
			// place. It also swaps the rocket icons out for the bullet icons and selects slot 3.
			rl_pos.height = 65;
			rl_pos.width = 180;
			
			mg_pos.height = 0;
			mg_pos.width = 0;
			
			
			rk_pos.height = 0;
			rk_pos.width = 0;
			
			rk1_pos.height = 0;
			rk1_pos.width = 0;
			
			rk2_pos.height = 0;
			rk2_pos.width = 0;
			
			b_pos.height = 55;
			b_pos.width = 40;
			
			b1_pos.height = 55;
			b1_pos.width = 40;

			b2_pos.height = 55;
			b2_pos.width = 40;
			
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(3);
		}
		
		else if(GUI.Button(rl_pos,"",Rocketbtn))
		{
			// This is the mirror of the machine gun branch: it shows the machine gun button and
			// the rocket icons, hides the bullet icons and selects slot 4.
			mg_pos.height = 65;
			mg_pos.width = 180;
			
			rl_pos.height = 0;
			rl_pos.width = 0;
			
			b_pos.height = 0;
			b_pos.width = 0;
			
			b1_pos.height = 0;
			b1_pos.width = 0;

			b2_pos.height = 0;
			b2_pos.width = 0;
			
			rk_pos.height = 45;
			rk_pos.width = 20;
			
			rk1_pos.height = 45;
			rk1_pos.width = 20;
			
			rk2_pos.height = 45;
			rk2_pos.width = 20;
			         
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(4);
		}
	
	else if(GUI.Button(z_pos,"",Zoombtn))
		{	
			// Each press flips z_click between true and false.
			if(z_click)
			{
				z_click = false;
			}
			else if(!z_click)
			{
				z_click = true;
			}
		}		
		
		else if(GUI.Button(pl_pos,"",Pistolbtn))
		{
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(1);
			weaponpressed = true;
			menucheck = true;
			
		}
		// A new if chain starts here, so this group is tested apart from the chain above. The
		// revolver selects slot 2 and also spawns a mine at mine_pos.
		if(GUI.Button(r_pos,"",Revolverbtn))
		{
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(2);
			Mine();
			
			weaponpressed = true;
			menucheck = true;
		}
		
		else if(GUI.Button(mg_pos,"",MachineGunbtn))
		{
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(3);
			weaponpressed = true;
			menucheck = true;
		}
			
		else if(GUI.Button(rl_pos,"",Rocketbtn))
		{	
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(4);
			weaponpressed = true;
			menucheck = true;
		}
		
		else if(GUI.Button(g_pos,"",Gernadebtn))
		{
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(5);
			weaponpressed = true;
			menucheck = true;
		}
		
		else if(GUI.Button(mn_pos,"",Minebtn))
		{
			this.gameObject.GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(6);
			weaponpressed = true;
			menucheck = true;
		}
		
		else if(GUI.Button(c_pos,"",Crouchbtn))
		{
			if(c_click)
			{
				// Crouching lowers the body by 0.85 and swaps the crouch button for the stand
				// button by width. c_click keeps the offset from being applied twice. Standing
				// adds the same 0.85 back, so the height is restored exactly.
				Playerbody.transform.position -= new Vector3(0f,.85f,0f);
				c_click = false;
				c_pos.width = 0;
				s_pos.width = 100;
			}
		}
		
		else if(GUI.Button(s_pos,"",Standbtn))
		{
			if(c_click == false)
			{
				Playerbody.transform.position += new Vector3(0f,.85f,0f);
				c_click = true;
				s_pos.width = 0;
				c_pos.width = 100;
			}
		}
		
		else if(GUI.Button(mnf_pos,"",Minefirebtn))
		{
			// fire is set here and is not reset anywhere in this class.
			fire = true;
		}
	}
	
	
	public void Mine()
	{
		Instantiate(mine,mine_pos.transform.position,mine_pos.transform.rotation);
	}
	
	public void Gernade()
	{
		Instantiate(gernade,gernade_pos.transform.position,gernade_pos.transform.rotation);
	}
	
	
	public void  health()
	{
		
		// Damage lands only on every second call because hit_flag flips each time. Starting from
		// 250, calls 1, 3, …, 19 each subtract 25, so health reaches 0 on call 19 and
		// healthbar_pos moves from 50 to 95. Call 20 then enables the death menu.
		if(HealthValue > 0)
		{
			if(hit_flag)
			{
				HealthValue = HealthValue - 25;
				healthbar_pos = healthbar_pos + 4.5f;
				hit_flag = false;
			}
			else
			{
				hit_flag = true;
			}
		}
		else
		{
			PlayerDied.GetComponent<PlayerDied>().enabled = true;
			
			AdmobAdds.Load_Interstitial();


		}
		
	}
	
	/// <summary>
	/// Being static, this can be called without an instance. It restores normal time after the
	/// pause button set it to zero.
	/// </summary>
	public static void Resume()
    {
        Time.timeScale = 1;

    }
	
		
}
