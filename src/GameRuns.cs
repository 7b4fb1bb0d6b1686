/*
 * Runs one stage of play. Start scales the panels and reads mob stats and the current stage's
 * spawn row from CSV text assets into m_mobs and m_regen. Each Update then picks random kinds from
 * the spawn list, applies at most one queued hit and plays queued sounds. Methods such as
 * set_shake, sound_screem and increase_killcount only record state for Update or OnGUI to act on
 * later. When the spawn list is empty and no Mob-tagged object remains, the stage either starts a
 * rush wave or clears; the result and pause buttons then bank gold into define._coin, save and
 * fade to another scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameRuns: MonoBehaviour{
	/// <summary>
	/// Base gold for each kill; increase_killcount adds define._stagecu / 3 on top, so stage 9 pays
	/// 8 + 3 = 11 per kill.
	/// </summary>
	const int TakeGold  = 8;

	GameObject 				m_player;

    public  UILabel[]   m_clearlabel;
	public UILabel 		m_bomblabel;
	
	_Regen				m_regen;
	/// <summary>
	/// Mob stats from data/wmong, indexed by kind: the entry at index k supplies the stats for
	/// prefabs/mob{k:00}.
	/// </summary>
	List<MobData>			m_mobs		= new List<MobData>();
	
	float				m_mob_regentimer;
	/// <summary>
	/// 0 runs spawning and hits, 2 means the stage is cleared and the result panel may close, 3
	/// means the scene is being left, and 4 holds the rush warning until set_rushtime puts it back
	/// to 0.
	/// </summary>
	int					m_state;
	float				m_mob_shouttimer;
	/// <summary>
	/// Set to 3 seconds when read_regeninfo finds a boss; when it reaches zero the boss spawns
	/// once.
	/// </summary>
	float				m_bossappeartimer;
	float				m_gctimer;
	int					m_killno;
	int					m_headkillno;
	int					m_goldno;

	bool				m_pause;
	bool					m_oncestart;
	bool					m_isrushtime;
	int					m_tutorialno;
	/// <summary>
	/// Pending sound requests: 0 means none, otherwise an offset into m_snd that Update plays once
	/// and then clears, so several requests in one frame collapse into the last one.
	/// </summary>
	int					m_soundmyhead;
	int					m_screemkind;
	int					m_mobattacksnd;
	/// <summary>
	/// 0 means no pig is scheduled, a positive value counts down to create_pig, and -1 marks that
	/// the pig has already appeared, so it appears at most once per scene.
	/// </summary>
	float				m_pigtimer;
	float				m_timerdamage;
    bool                m_endgame;
    /// <summary>
    /// Spawns left in the current fast burst before a full m_regen.time pause.
    /// </summary>
    int                 m_regencount;
    int                 m_pigappear;
	public AudioClip[]	m_snd;
	public AudioSource m_bgm;
	
	public GameObject       m_mainpanel;
	public GameObject  		m_pausepanel;
	public GameObject       m_resultpanel;
	public UIAnchor         m_tutorial;
	
	//적카운터
	static int				m_enemycount 	= 11;
	GameObject 				m_camera2d;
	
	/// <summary>
	/// Re-applies the fixed fullscreen resolution whenever the app regains focus.
	/// </summary>
	void OnApplicationFocus(bool focus){
		if (focus){
			Screen.SetResolution (define.screenwidth,define.screenheight, true);
			Screen.fullScreen = true;	
		}		
	}
	/// <summary>
	/// Loads saved progress and options and clears the boss-wave and clear flags before Start runs.
	/// </summary>
	void Awake() {
		define.Instance.read_information ();
        define.Instance.read_option ();
        define._isbosswave = 0;
        define._isclear = 0;
    }
	
	/// <summary>
	/// read_regeninfo has to run before the burst size and the pig threshold are taken from
	/// m_regen.
	/// </summary>
	void  Start () {
		define.Instance.read_move_partten (0);
		m_mainpanel.transform.localScale		= new Vector3(define.ratiox,define.ratioy,1);
		m_pausepanel.transform.localScale		= new Vector3(define.ratiox,define.ratioy,1);
		m_resultpanel.transform.localScale		= new Vector3(define.ratiox,define.ratioy,1);
		m_tutorial.transform.localScale = new Vector3 (define.ratiox,define.ratioy,1);
		
		m_pausepanel.SetActiveRecursively(false);
		m_resultpanel.SetActiveRecursively( false);

		m_player				= GameObject.FindWithTag ("Player");
		m_camera2d				= GameObject.Find ("Camera2D");
        m_bomblabel.text        = string.Format("{0}",define._bombcount);
		
		read_monsterinfo ();
		read_regeninfo (define._stagecu);			
		
		define.Instance.PlayBGM (m_bgm);
        m_regencount = m_regen.regencount;
        // Kills needed before a pig can appear: 65% to 85% of the initial spawn list, so 40 spawns
        // at 0.75 gives 30.
        m_pigappear = (int)(m_regen.spawns.Count * UnityEngine.Random.Range(0.65f, 0.85f));
	}
	/// <summary>
	/// Freezes time and sets m_tutorialno so that Update returns early. It then adds a copy of
	/// prefabs/butTutorial{no-1} under the tutorial anchor; the temporary instance is destroyed at
	/// once. Tutorial 1 loads butTutorial0.
	/// </summary>
	void  enable_tutorialno(int no) {
		Time.timeScale = 0;
        m_tutorialno = no;
        String strpath = String.Format("prefabs/butTutorial{0}",no - 1);
		GameObject prefab = Instantiate(Resources.Load(strpath)) as GameObject;
		prefab.transform.position = new Vector3(0,0,-15);
		NGUITools.AddChild(m_tutorial.gameObject, prefab);
		DestroyImmediate(prefab);
	}
	/// <summary>
	/// Type 0 is stored as 1, so Update plays m_snd[9].
	/// </summary>
	void  sound_myhead(int type) {
		m_soundmyhead = type + 1;
	}
	/// <summary>
	/// Maps a mob kind to scream variant 1, 2 or 3, and Update plays m_snd[11 + variant]; kind 12
	/// gives variant 3, which plays m_snd[14].
	/// </summary>
	void  sound_screem(int kind) {
		m_screemkind = 1;
		if (kind == 1 || kind == 5 || kind == 11 || kind == 14) {
			m_screemkind = 2;
		} else if (kind == 2 || kind == 12) {
			m_screemkind = 3;
		}
	}
	/// <summary>
	/// Uses the same kind grouping as sound_screem, played from m_snd[15 + variant], which is index
	/// 16 to 18.
	/// </summary>
	void  sound_mobattack(int kind) {
		m_mobattacksnd = 1;
		if (kind == 1 || kind == 5 || kind == 11 || kind == 14) {
			m_mobattacksnd = 2;
		} else if (kind == 2 || kind == 12) {
			m_mobattacksnd = 3;
		}
	}
	/// <summary>
	/// The pig's hit points are 40 scaled by the stage's chpup, so a chpup of 1.5 gives 60.
	/// </summary>
	void  create_pig() {
		GameObject prefab	= Instantiate(Resources.Load("prefabs/pig")) as GameObject;
		if (prefab != null) {
			GPig clt = prefab.GetComponent<GPig>();
			clt.m_chp = clt.m_mhp = (int)(40 * m_regen.chpup);
		}
	}
	/// <summary>
	/// Spawns prefabs/mob{kind:00} (kind 3 loads mob03) with stats from m_mobs[kind], scaled by the
	/// stage multipliers. The static id counter advances twice per enemy, once when passed and once
	/// in the check, and wraps back to 11 at 20000.
	/// </summary>
	void  create_enemy(int kind) {
		string strpath = String.Format("prefabs/mob{0:00}",kind);
		GameObject prefab	= Instantiate(Resources.Load(strpath)) as GameObject;
		if (prefab != null) {
			GEnemy clt = prefab.GetComponent<GEnemy>();
			clt.create_client(kind,m_enemycount++,m_mobs[kind].mid);
			clt.m_atk				= (int)(m_mobs[kind].Attack * m_regen.atkup);
			clt.m_chp				= clt.m_mhp = (int)(m_mobs[kind].hp * m_regen.chpup);
			clt.m_speed 			= m_mobs[kind].movespeed;
			if (++m_enemycount >= 20000) {
				m_enemycount = 11;
			}
		}
	}
	/// <summary>
	/// Orders hit objects by z, then y, then m_idnr, all ascending, so after sorting the object
	/// with the lowest z comes first.
	/// </summary>
	int  compareTo(GObject p1,GObject p2) {
		if (p1.transform.position.z < p2.transform.position.z) {
			return -1;
		} else if (p1.transform.position.z > p2.transform.position.z) {
			return 1;
		}
		if (p1.transform.position.y < p2.transform.position.y) {
			return -1;
		} else if (p1.transform.position.y > p2.transform.position.y) {
			return 1;
		}
		if (p1.m_idnr < p2.m_idnr) {
			return -1;
		} else if (p1.m_idnr > p2.m_idnr) {
			return 1;
		}
		return 0;
	}
	/// <summary>
	/// Counts live objects tagged Mob; a count of zero lets the wave end.
	/// </summary>
	int  get_mobcount() {
		int ret			= 0;
		GameObject[] enemys	= GameObject.FindGameObjectsWithTag ("Mob");
		if (enemys != null) {
			ret = enemys.GetLength(0);
		}
		return ret;
	}
	/// <summary>
	/// Empties the spawn list, cuts the spawn interval to 0.05 s and sends a 100000 bomb hit to
	/// every Mob, so the wave-end check in Update runs almost at once.
	/// </summary>
	void  destory_all_enemys() {
        m_regen.time = 0.05f;
        m_regen.spawns.RemoveRange(0,m_regen.spawns.Count);
        GameObject[] enemys = GameObject.FindGameObjectsWithTag ("Mob");
		if (enemys.Length > 0) {
			foreach(GameObject item in enemys) { 
				item.SendMessage("set_bombdamage",100000, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	/// <summary>
	/// Loads the data/world row whose column 0 equals rushno, returns to state 0 and refills the
	/// burst count. m_isrushtime stays set, so later kills pay half gold.
	/// </summary>
	void  set_rushtime() {
		m_state = 0;
		read_regeninfo (m_regen.rushno - 1);
		m_regencount = m_regen.regencount;
	}
	/// <summary>
	/// Shakes the 2D camera only on Repaint events. n is the remaining time in hundredths: when n
	/// is a multiple of 3 or 5 the camera sits at (238,-158), otherwise at (242,-162), so 0.3 s
	/// gives n = 30 and the first spot. When time runs out the camera returns to (240,-160).
	/// </summary>
	void  OnGUI() {
		if (m_timerdamage > 0f && Event.current.type == EventType.Repaint) {
			int n       = (int)(m_timerdamage * 100);
			Vector3 pos	= m_camera2d.transform.position;
            pos.x       = (n % 3 == 0)||(n % 5 == 0) ? 238 : 242;
            pos.y       = (n % 3 == 0)||(n % 5 == 0) ? -158 : -162;
            m_camera2d.transform.position = pos;
            
			m_timerdamage -= Time.deltaTime;
			if (m_timerdamage <= 0f) {
				m_timerdamage 			= 0f;
				pos.x						= 240.0f;
                pos.y                   = -160.0f;
				m_camera2d.transform.position	= pos;
			}
		}		
	}	
	void  Update() {
		// While a tutorial is open nothing else in Update runs, including spawning and hit
		// handling.
		if (m_tutorialno > 0) {
			return;
		}
		// After the scene fade finishes, this runs once. It shows the first tutorial if it is
		// unseen; otherwise it shows tutorial 3 if that is unseen and any gun in slots 1 to 4 is
		// upgraded.
		if (!AutoFade.Instance.m_Fading && !m_oncestart) {
			m_oncestart = true;
			if (define._tutorial0 == 0) {
				enable_tutorialno(1);
			}else if (define._tutorial2 == 0) {
				if (define._upgradGunLv[1] > 0 || define._upgradGunLv[2] > 0 || define._upgradGunLv[3] > 0 || define._upgradGunLv[4] > 0) {
					enable_tutorialno(3);
				}
			}
		}
		if (m_soundmyhead > 0) {
			define.Instance.PlayWave(audio, m_snd[8 + m_soundmyhead]);
			m_soundmyhead = 0;
		}
		if (m_screemkind > 0) {
			define.Instance.PlayWave (audio, m_snd[11 + m_screemkind]);
			m_screemkind = 0;
		}
		if (m_mobattacksnd > 0) {
			define.Instance.PlayWave (audio, m_snd[15 + m_mobattacksnd]);
			m_mobattacksnd = 0;
		}
		m_gctimer += Time.deltaTime;
		if (m_gctimer > 3f) {
			m_gctimer = 0f;
		}
		// Spawning, the boss, the pig and hits only advance in state 0.
		if (m_state == 0) {
			if (m_bossappeartimer > 0f) {
				m_bossappeartimer -= Time.deltaTime;
				if (m_bossappeartimer <= 0f) {
					m_bossappeartimer = 0f;
					// The boss gets the fixed id 19999; only its attack is scaled by atkup, and
					// its hp comes from the table unchanged.
					GameObject prefab = Instantiate(Resources.Load(String.Format("prefabs/mob{0:00}",m_regen.boss))) as GameObject;
					if (prefab != null) {
						int kind = m_regen.boss;
						GEnemy clt = prefab.GetComponent<GEnemy>();
						clt.create_client(kind,19999, 0);
						clt.m_atk = (int) (m_mobs[kind].Attack*m_regen.atkup);
						clt.m_chp = clt.m_mhp = m_mobs[kind].hp;
						clt.m_speed = m_mobs[kind].movespeed;
					}
				}
			}
			if (m_pigtimer > 0f) {
				m_pigtimer -= Time.deltaTime;
				if (m_pigtimer <= 0f) {
					m_pigtimer = -1f;
					create_pig();
				}
			}
			m_mob_regentimer	+= Time.deltaTime;
			// With time = 3 and regencount = 3, spawns come at 3 s, 3.5 s and 4 s; then the
			// counter resets and the next spawn waits a full 3 s. With regencount 0, every spawn
			// waits the full interval.
			if (m_mob_regentimer > m_regen.time) {
				m_mob_regentimer	= 0f;
                if (m_regen.spawns.Count > 0 && define._isclear == 0){
                    int index = UnityEngine.Random.Range(0, m_regen.spawns.Count);
                    int kind = m_regen.spawns[index];
                    // In a boss wave the chosen kind stays in the list, so the list does not empty
                    // by spawning until destory_all_enemys clears it.
                    if (define._isbosswave == 0) {
                        m_regen.spawns.RemoveAt (index);
                    }
                    create_enemy (kind);
                    if (m_regencount > 0) {
                        m_mob_regentimer    = m_regen.time-0.5f;    
                        if (--m_regencount <= 0) {
                            m_regencount        = m_regen.regencount;
                            m_mob_regentimer    = 0;
                        }
                    }
				}else{
					// The list is used up (or the stage is flagged clear) and no Mob remains. A
					// stage with rushno > 0 shows the warning and waits in state 4; otherwise it
					// clears, pauses the player and unlocks the next stage, capped at 100.
					if (get_mobcount() <= 0) {
						if (m_regen.rushno > 0) {
							m_isrushtime = true;
							m_state = 4;
							define.Instance.PlayWave (audio, m_snd[8]);
							Instantiate(Resources.Load("prefabs/warning"));
						}else {
							m_state = 2;
							m_pause = true;
							m_player.SendMessage("set_pause",true, SendMessageOptions.DontRequireReceiver);	
							GameObject prefab = Instantiate(Resources.Load("prefabs/anim_clear")) as GameObject;
							if (prefab != null) {
								define.Instance.PlayWave(audio,m_snd[15]);
								EasyMotion2D.SpriteAnimation targetAnim = prefab.GetComponent<EasyMotion2D.SpriteAnimation>();
								targetAnim.Play("Clear");
							}	
							// Only replaying the furthest unlocked stage, or a later one, advances
							// the unlock.
							if (define._stagecu >= define._stageno) {
								define._stageno++;
								if (define._stageno >= 100)define._stageno = 100;
							}
						}
					}
				}
            }
			// The blood effect appears at the first collected hit's point. The list is then sorted
			// with compareTo, and only the first object after sorting takes define._curatk damage;
			// the other hits are dropped.
			if (define.Instance.m_hiteds.Count > 0) {
				Instantiate(Resources.Load("prefabs/bloodeft"),define.Instance.m_hiteds[0].m_dmgpoint,Quaternion.identity);
				define.Instance.PlayWave (audio, m_snd[7]);
				define.Instance.m_hiteds.Sort(compareTo);
                
                define.Instance.m_hiteds[0].SendMessage("set_damage",define._curatk, SendMessageOptions.DontRequireReceiver);
				define.Instance.m_hiteds.Clear();
			}			
			// Every 10 s one of m_snd[0] to m_snd[2] plays at random.
			m_mob_shouttimer	+= Time.deltaTime;
			if (m_mob_shouttimer >= 10f) {
				m_mob_shouttimer 	= 0f;
				define.Instance.PlayWave(audio, m_snd[UnityEngine.Random.Range(0, 3)]);
			}
		}		
	}
	void  set_shake(float dtime) {
		m_timerdamage = dtime;
	}
	/// <summary>
	/// Reads data/wmong as a grid indexed [column, row]. Row 0 is skipped, and rows 1 through
	/// maxrow-2 become m_mobs entries 0 upward, with columns 1 to 4 giving speed, hp, attack and
	/// mid. Any cell that does not parse throws.
	/// </summary>
	void  read_monsterinfo() {
		TextAsset ta			= (TextAsset)Resources.Load("data/wmong");
		string[,] grid 			= CSVReader.SplitCsvGrid(ta.text);
        int maxrow = grid.GetUpperBound(1);
        for (int i = 1; i < maxrow - 1; i++) {
            MobData item = new MobData();
            item.movespeed = float.Parse (grid[1, i]);
            item.hp = Int32.Parse (grid[2, i]);
            item.Attack = Int32.Parse (grid[3, i]);
            item.mid = Int32.Parse (grid[4, i]);
            m_mobs.Add (item);
        }
	}
	
	/// <summary>
	/// Replaces m_regen and fills it from the first data/world row whose column 0 minus 1 equals
	/// stageno, so stageno 0 reads the row numbered 1. If no row matches, or column 1 is empty,
	/// m_regen keeps its defaults.
	/// </summary>
	void  read_regeninfo(int stageno) {
        m_regen = new _Regen();
        GC.Collect();
        GC.WaitForPendingFinalizers();

        TextAsset ta			= (TextAsset) Resources.Load("data/world");
        string[,] grid 			= CSVReader.SplitCsvGrid(ta.text);
        int maxrow = grid.GetUpperBound(1);
        int[] preloaded         = new int[100];
        for (int i = 1; i < maxrow - 1; i++) {			
			int no 				= int.Parse(grid[0, i]) - 1;
			if (no == stageno) {
				// Column 1 holds pairs "kind_count_kind_count"; each kind is added count times, so
				// "3_5_7_2" gives five 3s and two 7s. An odd number of entries makes
				// entries[j + 1] throw.
				string[] entries	= grid[1,i].Split(new char[]{'_'}, StringSplitOptions.RemoveEmptyEntries);
				int cnt 			= entries.GetLength(0);
				if (cnt > 0) {
					int[] kinds			= new int[cnt];
					int[] counts		= new int[cnt];
					for(int j = 0; j < cnt; j += 2) {
						kinds[j]		= Int32.Parse(entries[j]);
						counts[j]		= Int32.Parse(entries[j + 1]);
						for (int x = 0; x < counts[j]; x++) { 							
							m_regen.spawns.Add(kinds[j]);
						}
                        // Each distinct kind is instantiated and destroyed once; kinds must be
                        // below 100 to fit preloaded.
                        if (preloaded[kinds[j]] == 0) { 
                            preloaded[kinds[j]] = 1;
                            GameObject preload = Instantiate(Resources.Load(string.Format("prefabs/mob{0:00}", kinds[j]))) as GameObject;
                            DestroyImmediate(preload);
                        }
					}
					// Columns 2 to 7 hold the spawn interval, boss kind, attack and hp
					// multipliers, rush row number and burst size.
					m_regen.time		= float.Parse(grid[2,i]);
					m_regen.boss		= Int32.Parse(grid[3,i]);
					m_regen.atkup		= float.Parse(grid[4,i]);
					m_regen.chpup		= float.Parse(grid[5,i]);
					m_regen.rushno		= Int32.Parse(grid[6,i]);
                    m_regen.regencount  = Int32.Parse(grid[7,i]);
					// A boss kind above 0 arms the 3 s boss timer.
					if (m_regen.boss > 0) {
						m_bossappeartimer	= 3.0f;
					}
				}
				break;
			}
		}
	}
	/// <summary>
	/// A head kill also counts as a normal kill and adds define._stagecu / 20 + 1 gold, 1 extra at
	/// stage 10. Once kills reach m_pigappear with at least 70% head kills and more than one spawn
	/// left, the pig is scheduled 2 s later; 30 kills need 21 heads.
	/// </summary>
	void  increase_headkillcount(GEnemy clt) {
		m_headkillno++;	
		increase_killcount (clt);
		if (m_pigtimer == 0f && m_regen.spawns.Count > 1) {
			if (m_killno >= m_pigappear && m_headkillno >= m_killno * 0.7f) {
				m_pigtimer = 2.0f;
			}
		}
        m_goldno += define._stagecu / 20 + 1;
	}
	/// <summary>
	/// During rush waves kill gold is halved with integer division, so 11 becomes 5.
	/// </summary>
	void  increase_killcount(GEnemy clt) {
        int gold        = TakeGold + define._stagecu / 3;
		m_killno++;
		if (m_isrushtime) {
            gold /= 2;
        }
        m_goldno += gold; 
	}
	void  add_gold(int money) {
		m_goldno += money;
	}
	void  add_bomb() {
		define._bombcount++;
        m_bomblabel.text    = string.Format ("{0}", define._bombcount);
	}
	/// <summary>
	/// Shows kills, head kills and gold on the result panel and sets state 2, which
	/// onClickCloseResult requires.
	/// </summary>
	void  set_clear() {
        m_state = 2;
        define.Instance.set_collider(m_mainpanel, false);
        m_resultpanel.SetActiveRecursively (true);
        m_clearlabel[0].text = string.Format("{0}",m_killno);
        m_clearlabel[1].text = string.Format("{0}",m_headkillno);
        m_clearlabel[2].text = string.Format("{0}",m_goldno);
	}
	void  start_gameover() {
		m_endgame = true;
	}
	/// <summary>
	/// Banks half the gold, rounded down to tens first, so 137 becomes 130 and then 65; then saves
	/// and fades to scene 1.
	/// </summary>
	void  set_gameover() {
		define._coin                += m_goldno/10*10/2;
		define.Instance.save_information ();
		AutoFade.LoadLevel (1, 1.5f, 1.5f, Color.black);
	}
	/// <summary>
	/// Banks the full gold rounded down to tens (137 gives 130), saves and fades to scene 2. Once
	/// stageno reaches 100 it is set back to 99 and scene 4 loads instead. It only acts in state 2,
	/// so a second click does nothing.
	/// </summary>
	void  onClickCloseResult() {
		if (m_state == 2) {
			define._coin			+= m_goldno/10*10;
            define.Instance.save_information();
            define.Instance.PlayWave(audio, m_snd[3]);
			m_state 				= 3;
			m_player.SendMessage("set_state",m_state, SendMessageOptions.DontRequireReceiver);	
            if (define._stageno < 100) {
                AutoFade.LoadLevel(2, 1.5f, 1.5f, Color.black);
            }else{
                define._stageno     = 99;
                AutoFade.LoadLevel(4, 1.5f, 1.5f, Color.black);
            }
		}
	}

	/// <summary>
	/// Spends one bomb and spawns the bomb prefab at a fixed point with Bullets.m_type set to 4. It
	/// does nothing while paused, after game over or with no bombs left.
	/// </summary>
	void  onClickBomb() {
        if (m_pause || m_endgame) { 
            return;
        }
		if (define._bombcount > 0) {
            define.Instance.PlayWave(audio, m_snd[3]);
			define._bombcount--;
			m_bomblabel.text = string.Format ("{0}", define._bombcount);
			Vector3 pos         = new Vector3(250,-128,1);
            GameObject prefab   = Instantiate(Resources.Load("prefabs/bomb"),pos,Quaternion.identity) as GameObject;
			if (prefab != null) {
				prefab.transform.position = pos;
				Bullets clt		= prefab.GetComponent<Bullets>();
				clt.m_type		= 4;
			}
		}
	}
	/// <summary>
	/// Closes the open tutorial, records which one was seen, restores time and saves. If no
	/// butTutorial-tagged object exists, nothing happens and time stays frozen.
	/// </summary>
	void  onClickTutorialClose() {
		GameObject prefab = GameObject.FindWithTag("butTutorial");
		if (prefab != null) {
			NGUITools.DestroyImmediate(prefab);
			if (m_tutorialno == 1) {
				define._tutorial0	= 1;
			}
			if (m_tutorialno == 2) {
				define._tutorial1	= 1;
			}
			if (m_tutorialno == 3) {
				define._tutorial2	= 1;
			}
			Time.timeScale			= 1;
			m_tutorialno			= 0;
			define.Instance.save_information ();
		}
	}
	/// <summary>
	/// Routes button names to handlers by exact match; any name containing butTutorial closes the
	/// tutorial.
	/// </summary>
	void OnClickUpGameRun(String type){
		if (type.CompareTo("butCloseResult") == 0){
			onClickCloseResult ();
		}else if (type.CompareTo("butBomb") == 0){
			onClickBomb();
		}else if (type.CompareTo ("butPause") == 0) {
			onClickPause();	
		}else if (type.CompareTo ("butResumeGame") == 0) {
			onClickResumeGame();	
		}else if (type.CompareTo ("butGoTitle") == 0) {
			onClickGoTitle();	
		}else if (type.Contains("butTutorial")) {
			onClickTutorialClose ();
		}
	} 
	void OnActivate(UICheckbox check){
		if (check.name.CompareTo("butMusic") == 0) {
			onClickMusic(check.isChecked);
		}else if (check.name.CompareTo("butSound") == 0) {
			onClickSound(check.isChecked);
		}else if (check.name.CompareTo("butVibrate") == 0) {
			onClickVibrate(check.isChecked);
		}
	}
	/// <summary>
	/// Pause is refused when already paused, after a clear or after game over. A timeScale of 0
	/// makes deltaTime 0, so Update's timers stop while Update still runs.
	/// </summary>
	void  onClickPause() {
		if (m_pause || define._isclear > 0 || m_endgame) {
			return;
		}
        define.Instance.PlayWave(audio, m_snd[3]);
		Time.timeScale = 0f;
        define.Instance.set_collider(m_mainpanel, false);
		m_pause = true;
		m_player.SendMessage("set_pause",true, SendMessageOptions.DontRequireReceiver);
        NGUITools.SetActive(m_pausepanel,true);
	}
	/// <summary>
	/// Undoes onClickPause and forces a garbage collection while resuming.
	/// </summary>
	void  onClickResumeGame() {
		m_pausepanel.SetActiveRecursively( false);
        define.Instance.set_collider(m_mainpanel, true);
		m_pause = false;
		m_player.SendMessage("set_pause",false, SendMessageOptions.DontRequireReceiver);
        define.Instance.PlayWave(audio, m_snd[3]);
		Time.timeScale = 1f;
		GC.Collect();
        GC.WaitForPendingFinalizers();
    }
	void  onClickMusic(bool check) {
		define._enablemusic = check;
		define.Instance.PlayBGM (m_bgm);
		define.Instance.save_option ();
	}
	void  onClickSound(bool check) {
        define.Instance.PlayWave(audio, m_snd[3]);
		define._enablesound = check;
		define.Instance.save_option ();
	}
	void  onClickVibrate(bool check) {
        define.Instance.PlayWave(audio, m_snd[0]);
        // Stored as 1 or 0.
        define._viarate = check ? 1:0;
		define.Instance.save_option ();
	}
	/// <summary>
	/// Restores timeScale first, since the pause that leads here set it to 0, then fades to scene
	/// 1.
	/// </summary>
	void  onClickGoTitle() {
		Time.timeScale = 1;
        define.Instance.PlayWave(audio, m_snd[4]);
        m_state = 3;
		AutoFade.LoadLevel( 1, 1.5f,1.5f,Color.black);
	}
}
