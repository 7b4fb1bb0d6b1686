/*
 * Drives the hub scene between runs: stage selection, weapon and passive upgrades, a coin and bomb
 * shop, and the ad banner. Each button arrives as a name string at OnClickUpGameRun, which routes
 * it to a handler, and handlers move between screens by activating and deactivating the seven
 * m_panel entries. Progress lives in define's static fields, which Awake reads. Coin, level and
 * bomb changes are followed by label refreshes and save_information. Buying takes two steps: a
 * weapon or passive click stores the item code in m_cselecttype and opens panel 6, and the confirm
 * click spends the coins.
 */
using UnityEngine;


public class GameRoom : MonoBehaviour
{
		

	public UIPanel[]	m_panel;
	public UILabel	m_stagenum_main;
	public UILabel[]	m_upgrad_price_weapon;
	public UILabel[]	m_upgrad_price_passive;
	public UILabel[]	m_upgrad_lv_passive;
	public UILabel[]	m_upgrad_lv_weapon;
	public UILabel[]	m_totalgold;
	public UILabel	m_upgrad_confirm_price;
	public UILabel	m_upgrad_comment;
	public UIImageButton[]		m_butUpgradeWeaponZero;
	public UIImageButton[]		m_butUpgradeWeaponLv;
	public AudioSource	m_bgm;
	public AudioClip[]	m_snd;



 
	public UISprite[]	m_upgrad_master_wapon;
	public UISprite[]	m_upgrad_master_passive;
	

 
	/// <summary>
	/// Set to 1 when a scene load starts; onClickStartBattle and onClickBack do nothing once it is
	/// nonzero, so repeated clicks during the fade start no second load.
	/// </summary>
	int					m_state=0;//0,1 
	int					m_stageno=0;
	/// <summary>
	/// Holds 0 after the weapon list was opened and 1 after the passive list. Master sprites show
	/// only for the matching list, and onClickBack(2) returns to that list.
	/// </summary>
	int					m_previdx;
	/// <summary>
	/// Holds 1 only while ads enabled by this scene are on; OnDestroy and success_purchase disable
	/// them only in that case.
	/// </summary>
	int					m_isAdmob=0;
	/// <summary>
	/// Item code of the open confirm dialog: 0–4 are guns, 5 is a bomb, and 6–9 are the passives
	/// stored at _upgradStateLv[code-6].
	/// </summary>
	int					m_cselecttype=0;
	
	GameObject			m_loading;
	GameObject			m_loadingback;

	/// <summary>
	/// Indexed by gun code 0–4 and shown once that gun is owned; m_strgun2 covers codes 0–5 for
	/// unowned guns and the bomb.
	/// </summary>
	string[]			m_strgun	=new string[]{
		"Increase the attack power\nand ammo amount of\nthe handgun.",
		"Increase the attack power\nand ammo amount of\nthe automatic rifle.",
		"Increase the attack power\nand ammo amount of\nthe shotgun.",
		"Increase the attack power\nand ammo amount of\nthe machine gun.",
		"Increase the attack power\nand ammo amount of\nthe bazooka.",
	};
	string[]			m_strgun2	=new string[]{
		"a handgun is obtained",
		"a automatic rifle is\nobtained.",
		"a shotgun is obtained.",
		"a machine gun is obtained.",
		"a bazooka is obtained.",
		"a bomb is obtained.",
	};
	string[]			m_strpassive=new string[]{
		"Increase the max bullet.",
		"Increase the stamina.",
		"Increase the reload speed.",
		"Increase the rate of fire.",
	};
	/// <summary>
	/// First-purchase price per item code 0–5, which get_price uses while a gun's level is 0; index
	/// 5 is the price of each single bomb.
	/// </summary>
	int[]				m_buyprice=new int[]{0,500,2000,8000,32000,3000};
	
	void	OnApplicationFocus(bool focus)
	{
		if(focus)
		{
			Screen.SetResolution(  define.screenwidth, define.screenheight, true );
		    Screen.fullScreen = true;
		}
	}

	void	Awake()
	{
		// Awake runs before Start, so the save is loaded before Start reads _stageno and _coin.
		define.Instance.read_information();
	
	   // Ads show only until a purchase is recorded. Creation is skipped when isCreate is already
	   // set, but EnableAds runs on every visit.
	   if(define._ispurchase==0)
	   {
			if(!AdvertisementHandler.isCreate)
		   		AdvertisementHandler.Instantiate( "YOUR_AD_PUBLISHER_ID",AdvertisementHandler.AdvSize.BANNER,AdvertisementHandler.AdvOrientation.HORIZONTAL,
		                                 AdvertisementHandler.Position.TOP, AdvertisementHandler.Position.CENTER_HORIZONTAL, false,
		                                 AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT, AdvertisementHandler.AnimationOutType.FADE_OUT,
		                                 AdvertisementHandler.LevelOfDebug.LOW);
	
			m_isAdmob	=1;
			AdvertisementHandler.EnableAds();
		}
		
		define.Instance.PlayBGM(m_bgm);
	}

	void	Start()
	{
		m_stageno	=define._stageno;
		
		GameObject	back=GameObject.FindWithTag("background");
		m_panel[0].transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
		m_panel[1].transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
		m_panel[2].transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
		m_panel[3].transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
		m_panel[4].transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
		m_panel[5].transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
		m_panel[6].transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
		
		back.transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
    	
		
		set_totalgold(define._coin);
		set_stageno();
 		
		// Runs before panels 1–4 are hidden below, so it reads their active state as the scene
		// left it; onClickUpgradType and onClickBack call it again after switching.
		set_upgradeWeapon_display();

		set_ngui_active(m_panel[1].gameObject,false);
		set_ngui_active(m_panel[2].gameObject,false);
		set_ngui_active(m_panel[3].gameObject,false);
		set_ngui_active(m_panel[4].gameObject,false);
	}

	void	OnDestroy()
	{
		if(m_isAdmob>0)
		{
			AdvertisementHandler.DisableAds();
			
		}
	}	
	void	start_loadingbar()
	{
		
		// While m_loading exists, OnClickUpGameRun ignores every button; remove_loadingbar
		// destroys both objects and nulls the fields so input resumes.
		m_loadingback	=(GameObject)Instantiate(Resources.Load("prefabs/Black"),new Vector3(-50f,50f,0f),Quaternion.identity);
		
			
		m_loading	=(GameObject)Instantiate(Resources.Load("prefabs/Loading"),new Vector3(240f,-160f,0f),Quaternion.identity);
	}

	void	remove_loadingbar()
	{
		Destroy(m_loadingback);
		Destroy(m_loading);
		
		m_loadingback	=null;
		m_loading		=null;
	}
	
	void OnGUI()
	{
		
		
	}	
	
	void	Update()
	{
		
	}
		
	
	/// <summary>
	/// Credits a store purchase by exact product id. The three gold ids add 30000, 120000 or 480000
	/// coins, and the two bomb ids add 10 or 50 bombs, the same amounts onClickCash grants directly
	/// in debug.
	/// </summary>
	void	success_purchase(PurchaseInfo	info)
	{
		define.Instance.PlayWave(audio,m_snd[2]);
		define._debugtext2="success_purchase : "+info.productId;
		if(info.productId.CompareTo("gz1gold0")==0)
		{
			define._coin+=30000;	
		}
		else if(info.productId.CompareTo("gz1gold01")==0)
		{
			define._coin+=120000;	
		}
		else if(info.productId.CompareTo("gz1gold02")==0)
		{
			define._coin+=480000;	
		}
		else if(info.productId.CompareTo("gz1bomb00")==0)
		{
			define._bombcount+=10;	
		}
		else if(info.productId.CompareTo("gz1bomb01")==0)
		{
			define._bombcount+=50;	
		}
		
		// Set for any product id, matched or not, so Awake skips ads on later visits; this
		// session's ads are switched off right away.
		define._ispurchase=1;
		
		if(m_isAdmob>0)
		{
			m_isAdmob=0;
			AdvertisementHandler.DisableAds();
			
		}
		
		
		set_totalgold(define._coin);
		
		define.Instance.save_information();
	}

	/// <summary>
	/// Clamps only the displayed value, so 12345678 shows as 9999999 while define._coin stays
	/// untouched.
	/// </summary>
	void	set_totalgold(int gold)
	{
		if(gold>9999999) gold	=9999999;
		m_totalgold[0].text=string.Format("{0}",gold);
		m_totalgold[1].text=string.Format("{0}",gold);
		m_totalgold[2].text=string.Format("{0}",gold);
	}

	void	set_ngui_active(GameObject	obj,bool	active)
	{
		obj.SetActiveRecursively(active);
	}

	void	set_stageno()
	{
		m_stagenum_main.text=string.Format("{0}",m_stageno+1);
	}

	/// <summary>
	/// Refreshes both upgrade lists from define's levels. An inactive list has its buttons, level
	/// labels and master sprites hidden; an active one shows them with current prices.
	/// </summary>
	void	set_upgradeWeapon_display()
	{
		if(m_panel[1].gameObject.active)
		{
			// Button pair i belongs to gun i+1, since gun 0 starts owned. The Zero button, used
			// for the first purchase, shows at level 0, and the Lv button shows from level 1 on.
			set_ngui_active(m_butUpgradeWeaponZero[0].gameObject,define._upgradGunLv[1]==0?true:false);
			set_ngui_active(m_butUpgradeWeaponLv[0].gameObject,define._upgradGunLv[1]==0?false:true);
			set_ngui_active(m_butUpgradeWeaponZero[1].gameObject,define._upgradGunLv[2]==0?true:false);
			set_ngui_active(m_butUpgradeWeaponLv[1].gameObject,define._upgradGunLv[2]==0?false:true);
			set_ngui_active(m_butUpgradeWeaponZero[2].gameObject,define._upgradGunLv[3]==0?true:false);
			set_ngui_active(m_butUpgradeWeaponLv[2].gameObject,define._upgradGunLv[3]==0?false:true);
			set_ngui_active(m_butUpgradeWeaponZero[3].gameObject,define._upgradGunLv[4]==0?true:false);
			set_ngui_active(m_butUpgradeWeaponLv[3].gameObject,define._upgradGunLv[4]==0?false:true);
			
			for(int i=0; i<5; i++)
			{
				m_upgrad_lv_weapon[i].text=define._upgradGunLv[i].ToString();
				set_ngui_active(m_upgrad_lv_weapon[i].gameObject,define._upgradGunLv[i]>0?true:false);
				// Code 4 counts as mastered above level 5 and the other guns above 30, the same
				// limits buy_upgrade enforces; level 31 on gun 0, for example, shows the sprite.
				if(i==4)
				{
					m_upgrad_master_wapon[i].gameObject.active		=define._upgradGunLv[i]>5&&m_previdx==0?true:false;
				}
				else
				{
					m_upgrad_master_wapon[i].gameObject.active		=define._upgradGunLv[i]>30&&m_previdx==0?true:false;
				}
			}
			
			for(int i=0; i<5; i++)
			{
				m_upgrad_price_weapon[i].text=get_price(i).ToString();
			}
		}
		else
		{
			set_ngui_active(m_butUpgradeWeaponZero[0].gameObject,false);
			set_ngui_active(m_butUpgradeWeaponLv[0].gameObject,false);
			set_ngui_active(m_butUpgradeWeaponZero[1].gameObject,false);
			set_ngui_active(m_butUpgradeWeaponLv[1].gameObject,false);
			set_ngui_active(m_butUpgradeWeaponZero[2].gameObject,false);
			set_ngui_active(m_butUpgradeWeaponLv[2].gameObject,false);
			set_ngui_active(m_butUpgradeWeaponZero[3].gameObject,false);
			set_ngui_active(m_butUpgradeWeaponLv[3].gameObject,false);
			
			for(int i=0; i<5; i++)
			{
				set_ngui_active(m_upgrad_lv_weapon[i].gameObject,false);
				m_upgrad_master_wapon[i].gameObject.active		=false;
			}
		}

		if(m_panel[2].gameObject.active)
		{
			// Passive codes 6 and 7 are mastered above level 30 and codes 8 and 9 above 3,
			// matching buy_upgrade.
			m_upgrad_master_passive[0].gameObject.active		=define._upgradStateLv[0]>30&&m_previdx==1?true:false;
			m_upgrad_master_passive[1].gameObject.active		=define._upgradStateLv[1]>30&&m_previdx==1?true:false;
			m_upgrad_master_passive[2].gameObject.active		=define._upgradStateLv[2]>3&&m_previdx==1?true:false;
			m_upgrad_master_passive[3].gameObject.active		=define._upgradStateLv[3]>3&&m_previdx==1?true:false;
			
			for(int i=0; i<4; i++)
			{
				m_upgrad_lv_passive[i].text=define._upgradStateLv[i].ToString();
			}
			for(int i=0; i<4; i++)
			{
				m_upgrad_price_passive[i].text=get_price(i+6).ToString();
			}
		}
		else
		{
			m_upgrad_master_passive[0].gameObject.active		=false;
			m_upgrad_master_passive[1].gameObject.active		=false;
			m_upgrad_master_passive[2].gameObject.active		=false;
			m_upgrad_master_passive[3].gameObject.active		=false;
		}
		
	}

 	void	onClickStageLeft()
	{
		m_stageno--;
		if(m_stageno<0) m_stageno=0;
		set_stageno();
	}

	/// <summary>
	/// Outside debug the selection stops at the highest unlocked stage, define._stageno; in debug
	/// it stops at 99. The label shows m_stageno+1, so index 0 reads as stage 1.
	/// </summary>
	void	onClickStageRight()
	{
		if(!define.debug)
		{
			if(m_stageno>=define._stageno) return;
		}
		m_stageno++;
		if(m_stageno>99) m_stageno=99;
		set_stageno();
	}

	/// <summary>
	/// Copies the selection into _stagecu and loads level 3 only once. In debug the chosen stage
	/// also becomes the unlocked maximum and is saved.
	/// </summary>
	void	onClickStartBattle()
	{
		if(m_state==0)
		{
			define.Instance.PlayWave(audio,m_snd[5]);
			
			define._stagecu	=m_stageno;
			if(define.debug)
			{
				define._stageno	=m_stageno;
				define.Instance.save_information();
			}
			
			m_state	=1;
			AutoFade.LoadLevel(3,1.5f,1.5f,Color.black);
		}
	}
	
	void	onClickUpgrad()
	{
		set_ngui_active(m_panel[0].gameObject,false);
		set_ngui_active(m_panel[1].gameObject,true);
		set_ngui_active(m_panel[2].gameObject,false);
		set_ngui_active(m_panel[4].gameObject,true);
		
		set_upgradeWeapon_display();
		
	}
	
	/// <summary>
	/// Returns the price of the next step for an item code. A gun at level 0 costs its m_buyprice
	/// entry, and an owned gun's price scales with level: code 0 at level 3 costs (3-1)*200+100 =
	/// 500, and code 2 at level 4 costs 1200. Code 4 reads upprice, whose final 0 is what shows at
	/// level 6 once buying stops.
	/// </summary>
	int					get_price(int type)
	{
		int	gold=0;
		if(type<5)
		{
			if(define._upgradGunLv[type]==0)
			{
				gold=m_buyprice[type];
				
			}
			else
			{
				int[]		upprice=new int[]{0,5000,10000,20000,40000,80000,0};
				if(type==0)
				{
					gold=(define._upgradGunLv[type]-1)*200+100;
				}
				else if(type==1)
				{
					gold=define._upgradGunLv[type]*200;
				}
				else if(type==2)
				{
					gold=define._upgradGunLv[type]*300;
				}
				else if(type==3)
				{
					gold=define._upgradGunLv[type]*500;
				}
				else if(type==4)
				{
					gold=upprice[define._upgradGunLv[type]];
				}
			}
		}
		else if(type==5)
		{
			gold=m_buyprice[5];
		}
		else
		{
			// Passives subtract 1 from a stored level that starts at 1, so code 6 at level 1 costs
			// 0*300+300 = 300. Codes 8 and 9 index the table, and level 4 reads its final 0, since
			// buy_upgrade stops those codes above 3.
			int[]		price=new int[]{ 10000,20000,40000,0};
			int[]		price1=new int[]{ 10000,20000,40000,0};
			int				level=define._upgradStateLv[type-6]-1;
			if(type==6) return level*300+300;
			if(type==7) return level*200+200;
			if(type==8) return price[level];
			if(type==9) return price1[level];
		}
		return gold;
		
	}

	/// <summary>
	/// Refuses with sound 4 when the item is mastered, bombs included at 99, or when coins fall
	/// short; otherwise it deducts get_price, raises the level or bomb count by one, refreshes the
	/// labels and saves. The mastery check comes first because codes 4, 8 and 9 price at 0 when
	/// mastered, and that 0 would pass the coin check.
	/// </summary>
	void	buy_upgrade()
	{
		int	type=m_cselecttype;
		bool ismaster=false;
		if(type<4)
		{
			if(define._upgradGunLv[type]>30) ismaster=true;
		}
		else if(type==4)
		{
			if(define._upgradGunLv[type]>5) ismaster=true;
		}
		else if(type==5)
		{
			if(define._bombcount>=99) ismaster=true;
		}
		else
		{
			int	lv=define._upgradStateLv[type-6];
			if(type==6)
			{
				if(lv>30) ismaster=true;
			}
			if(type==7)
			{
				if(lv>30) ismaster=true;
			}
			if(type==8)
			{
				if(lv>3) ismaster=true;
			}
			if(type==9)
			{
				if(lv>3) ismaster=true;
			}
		}
		
		if(ismaster)
		{
			define.Instance.PlayWave(audio,m_snd[4]);
			return;
		}
		
		int gold=get_price(type);
		
		if(define._coin<gold)
		{
			define.Instance.PlayWave(audio,m_snd[4]);
			return;
		}
		define._coin-=gold;
		if(type<5)
		{
			define._upgradGunLv[type]++;
		}
		else if(type==5)
		{
			define._bombcount++;
		}
		else
		{
			define._upgradStateLv[type-6]++;
		}
		define.Instance.PlayWave(audio,m_snd[5]);
		set_upgradeWeapon_display();
		
		set_totalgold(define._coin);
		define.Instance.save_information();
	}

	/// <summary>
	/// Shows the price, the upgrade text for an owned gun and the purchase text otherwise, and
	/// turns off panel 1's colliders so only the dialog takes clicks until onClickUpgradConfirm
	/// restores them.
	/// </summary>
	void	onClickUpgradWeapon(int	type)
	{
		define.Instance.PlayWave(audio,m_snd[2]);
		m_upgrad_confirm_price.text=string.Format("{0}",get_price(type));
		m_upgrad_comment.text=type<5&&define._upgradGunLv[type]>=1?m_strgun[type]:m_strgun2[type];
			
		define.Instance.set_collider(m_panel[1].gameObject,false);
		m_cselecttype=type;
		set_ngui_active(m_panel[6].gameObject,true);
	}
		
	void	onClickUpgradPassive(int type)
	{
		define.Instance.PlayWave(audio,m_snd[2]);
		// Button index 0–3 becomes item code 6–9 before pricing, so get_price and buy_upgrade see
		// the same code.
		m_cselecttype=type+6;
		m_upgrad_confirm_price.text=string.Format("{0}",get_price(m_cselecttype));
		m_upgrad_comment.text=m_strpassive[type];
			
		define.Instance.set_collider(m_panel[2].gameObject,false);
		set_ngui_active(m_panel[6].gameObject,true);
	}
	void	onClickGetMore()
	{
		set_ngui_active(m_panel[0].gameObject,false);
		set_ngui_active(m_panel[1].gameObject,false);
		set_ngui_active(m_panel[2].gameObject,false);
		set_ngui_active(m_panel[3].gameObject,true);
		set_ngui_active(m_panel[4].gameObject,false);
	}

	/// <summary>
	/// Type 0 opens the weapon list and type 1 the passive list, setting m_previdx before the
	/// refresh reads it.
	/// </summary>
	void	onClickUpgradType(int	type)
	{
		define.Instance.PlayWave(audio,m_snd[2]);
		set_ngui_active(m_panel[0].gameObject,false);
		set_ngui_active(m_panel[3].gameObject,false);
		if(type==0)
		{
			m_previdx=0;
			set_ngui_active(m_panel[1].gameObject,true);
			set_ngui_active(m_panel[2].gameObject,false);
		}
		else
		{
			m_previdx=1;
			set_ngui_active(m_panel[1].gameObject,false);
			set_ngui_active(m_panel[2].gameObject,true);
		}
		set_upgradeWeapon_display();
	}

	/// <summary>
	/// Hides panels 0–4 first. Type 0 reshows the main panel, sets m_state and loads level 1; type
	/// 1 returns to the main panel with a fresh gold label; type 2 leaves the shop for panel 4 plus
	/// the list m_previdx names.
	/// </summary>
	void	onClickBack(int	type)
	{
		if(m_state>0) return;
		
		set_ngui_active(m_panel[0].gameObject,false);
		set_ngui_active(m_panel[1].gameObject,false);
		set_ngui_active(m_panel[2].gameObject,false);
		set_ngui_active(m_panel[3].gameObject,false);
		set_ngui_active(m_panel[4].gameObject,false);
		if(type==0)
		{
			set_ngui_active(m_panel[0].gameObject,true);
			m_state=1;
			AutoFade.LoadLevel(1,1.5f,1.5f,Color.black);
		}
		else if(type==1)
		{
			set_totalgold(define._coin);
			set_ngui_active(m_panel[0].gameObject,true);
		}
		else if(type==2)
		{
			set_ngui_active(m_panel[4].gameObject,true);
			if(m_previdx==0)
			{
				set_ngui_active(m_panel[1].gameObject,true);
			}
			else
			{
				set_ngui_active(m_panel[2].gameObject,true);
			}
		}
		set_upgradeWeapon_display();
	}
	
	/// <summary>
	/// In debug this grants the amounts directly and saves. Otherwise it only starts a store
	/// purchase for the matching product id, and success_purchase gives the credit.
	/// </summary>
	void	onClickCash(int	type)
	{
		if(define.debug) 
		{
			define.Instance.PlayWave(audio,m_snd[2]);
			if(type==0)
			{
				define._coin+=30000;	
			}
			else if(type==1)
			{
				define._coin+=120000;	
			}
			else if(type==2)
			{
				define._coin+=480000;	
			}
			else if(type==3)
			{
				define._bombcount+=10;	
			}
			else if(type==4)
			{
				define._bombcount+=50;	
			}
			set_totalgold(define._coin);
				define.Instance.save_information();
			return;
		}
		switch(type)
		{
			case 0	:	AndroidPurchases.PurchaseItem("gz1gold0");	break;
			case 1	:	AndroidPurchases.PurchaseItem("gz1gold01");	break;
			case 2	:	AndroidPurchases.PurchaseItem("gz1gold02");	break;
			case 3	:	AndroidPurchases.PurchaseItem("gz1bomb00");	break;
			case 4	:	AndroidPurchases.PurchaseItem("gz1bomb01");	break;
		}
	}
	void	onClickReview(int but)
	{
		
	}
	/// <summary>
	/// Button 0 attempts the purchase and any other plays the cancel sound. Either way the dialog
	/// closes and both list panels take clicks again, whichever one opened it.
	/// </summary>
	void	onClickUpgradConfirm(int but)
	{
		if(but==0)
		{
			buy_upgrade();
			
			
		}
		else define.Instance.PlayWave(audio,m_snd[0]);
		
		set_ngui_active(m_panel[6].gameObject,false);
		define.Instance.set_collider(m_panel[1].gameObject,true);
		define.Instance.set_collider(m_panel[2].gameObject,true);
	}
	
		
		
	/// <summary>
	/// Matches the button name exactly; an unknown name has no effect.
	/// </summary>
	void OnClickUpGameRun(string type) 
	{
		if(m_loading!=null ) return;
		if(type.CompareTo("butStageLeft")==0)
		{
			onClickStageLeft();
		}
		else if(type.CompareTo("butStageRight")==0)
		{
			onClickStageRight();
		}
		else if(type.CompareTo("butStartBattle")==0)
		{
			onClickStartBattle();
		}
		else if(type.CompareTo("butUpgrad")==0)
		{
			onClickUpgrad();
		}
		else if(type.CompareTo("butUpgradWeapon00")==0)
		{
			onClickUpgradWeapon(0);
		}
		else if(type.CompareTo("butUpgradWeapon01")==0)
		{
			onClickUpgradWeapon(1);
		}
		else if(type.CompareTo("butUpgradWeapon02")==0)
		{
			onClickUpgradWeapon(2);
		}
		else if(type.CompareTo("butUpgradWeapon03")==0)
		{
			onClickUpgradWeapon(3);
		}
		else if(type.CompareTo("butUpgradWeapon04")==0)
		{
			onClickUpgradWeapon(4);
		}
		else if(type.CompareTo("butUpgradWeapon05")==0)
		{
			onClickUpgradWeapon(5);
		}
			
		else if(type.CompareTo("butGetMore")==0)
		{
			onClickGetMore();
		}
		else if(type.CompareTo("butWeapon")==0)
		{
			onClickUpgradType(0);
		}
		else if(type.CompareTo("butPassive")==0)
		{
			onClickUpgradType(1);
		}
		else if(type.CompareTo("butMaxBullet")==0)
		{
			onClickUpgradPassive(0);
		}
		else if(type.CompareTo("butHP")==0)
		{
			onClickUpgradPassive(1);
		}
		else if(type.CompareTo("butReloadRate")==0)
		{
			onClickUpgradPassive(2);
		}
		else if(type.CompareTo("butRateFire")==0)
		{
			onClickUpgradPassive(3);
		}
		
		else if(type.CompareTo("butBackMain")==0)
		{
			onClickBack(0);
		}
		else if(type.CompareTo("butBackPassive")==0 || type.CompareTo("butBackWeapon")==0)
		{
			onClickBack(1);
		}
		else if(type.CompareTo("butBackCash")==0)
		{
			onClickBack(2);
		}
		else if(type.CompareTo("butCash0")==0)
		{
			onClickCash(0);
		}
		else if(type.CompareTo("butCash1")==0)
		{
			onClickCash(1);
		}
		else if(type.CompareTo("butCash2")==0)
		{
			onClickCash(2);
		}
		else if(type.CompareTo("butCash3")==0)
		{
			onClickCash(3);
		}
		else if(type.CompareTo("butCash4")==0)
		{
			onClickCash(4);
		}
		else if(type.CompareTo("butReviewYES")==0)
		{
			onClickReview(0);
		}
		else if(type.CompareTo("butReviewNO")==0)
		{
			onClickReview(1);
		}
		else if(type.CompareTo("butUpgradYES")==0)
		{
			onClickUpgradConfirm(0);
		}
		else if(type.CompareTo("butUpgradNO")==0)
		{
			onClickUpgradConfirm(1);
		}
		
		
   	}
	
}
