/*
 * Keeps the game's shared state in static fields of define, with Instance exposing helper methods
 * over it. read_information and save_information move coins, stage, bombs, the purchase flag,
 * tutorials and upgrade levels between those statics and PlayerPrefs under fixed keys, and the
 * option pair does the same for music, sound and vibration. The sound helpers check the option
 * flags, and read_move_partten fills m_movepartten from a CSV resource.
 */
using UnityEngine;




using System.Collections.Generic;



public class MobData
{
	public float		movespeed;
	public int		hp;
	public int		Attack;
	public int		mid;
}
public class _Regen
{
	public float		time;
	public List<int>	spawns	=new List<int>();
	public float		atkup,chpup;
	public int		boss,rushno,regencount;
}

public class define
{
	public static define	Instance	=new define();

	public static float		ratiox=1f,ratioy=1f;
	/// <summary>
	/// Resolution the scenes pass to Screen.SetResolution.
	/// </summary>
	public static int		screenwidth=480,screenheight=320;
	public static bool		debug=false;

	public static int		_coin,_stageno,_stagecu,_bombcount,_ispurchase,_autoreload,_mhp;
	public static int		_tutorial0,_tutorial1,_tutorial2;
	public static int[]		_upgradGunLv	=new int[5];
	public static int[]		_upgradStateLv	=new int[4];
	public static int		_viarate=1,_isbosswave,_isclear,_curatk;
	public static bool		_enablemusic=true,_enablesound=true;
	public static string	_debugtext2;

	public List<GObject>	m_hiteds		=new List<GObject>();
	public List<Vector3>	m_movepartten	=new List<Vector3>();

	// A save that was never written reads as the fresh save of the title's reset.
	public void	read_information()
	{
		_coin		=PlayerPrefs.GetInt("coin",0);
		_stageno	=PlayerPrefs.GetInt("stageno",0);
		_bombcount	=PlayerPrefs.GetInt("bombcount",2);
		_ispurchase	=PlayerPrefs.GetInt("ispurchase",0);
		_autoreload	=PlayerPrefs.GetInt("autoreload",0);
		_mhp		=PlayerPrefs.GetInt("mhp",200);
		_tutorial0	=PlayerPrefs.GetInt("tutorial0",0);
		_tutorial1	=PlayerPrefs.GetInt("tutorial1",0);
		_tutorial2	=PlayerPrefs.GetInt("tutorial2",0);
		// Gun 0 defaults to level 1, which means owned, and the rest to 0, which get_price treats
		// as not yet bought.
		for(int i=0; i<5; i++) _upgradGunLv[i]=PlayerPrefs.GetInt("gun"+i,i==0?1:0);
		// Passives default to 1 because get_price subtracts 1 before indexing its tables.
		for(int i=0; i<4; i++) _upgradStateLv[i]=PlayerPrefs.GetInt("state"+i,1);
	}

	public void	save_information()
	{
		PlayerPrefs.SetInt("coin",_coin);
		PlayerPrefs.SetInt("stageno",_stageno);
		PlayerPrefs.SetInt("bombcount",_bombcount);
		PlayerPrefs.SetInt("ispurchase",_ispurchase);
		PlayerPrefs.SetInt("autoreload",_autoreload);
		PlayerPrefs.SetInt("mhp",_mhp);
		PlayerPrefs.SetInt("tutorial0",_tutorial0);
		PlayerPrefs.SetInt("tutorial1",_tutorial1);
		PlayerPrefs.SetInt("tutorial2",_tutorial2);
		for(int i=0; i<5; i++) PlayerPrefs.SetInt("gun"+i,_upgradGunLv[i]);
		for(int i=0; i<4; i++) PlayerPrefs.SetInt("state"+i,_upgradStateLv[i]);
		PlayerPrefs.Save();
	}

	public void	read_option()
	{
		// Any stored value other than 1 reads as off.
		_enablemusic	=PlayerPrefs.GetInt("music",1)==1;
		_enablesound	=PlayerPrefs.GetInt("sound",1)==1;
		_viarate		=PlayerPrefs.GetInt("vibrate",1);
	}

	public void	save_option()
	{
		PlayerPrefs.SetInt("music",_enablemusic?1:0);
		PlayerPrefs.SetInt("sound",_enablesound?1:0);
		PlayerPrefs.SetInt("vibrate",_viarate);
		PlayerPrefs.Save();
	}

	public void	PlayWave(AudioSource source,AudioClip clip)
	{
		if(_enablesound) source.PlayOneShot(clip);
	}

	public void	PlayBGM(AudioSource source)
	{
		// Starts the source only when it isn't already playing, so repeated calls don't restart
		// the track.
		if(!_enablemusic) source.Stop();
		else if(!source.isPlaying) source.Play();
	}

	// Turns the colliders under the object on or off, so its buttons stop or start taking clicks.
	public void	set_collider(GameObject obj,bool enable)
	{
		foreach(Collider col in obj.GetComponentsInChildren<Collider>()) col.enabled=enable;
	}

	// Table data/move{no}: header, then one row per mid: mid,dirx,diry,speed.
	public void	read_move_partten(int no)
	{
		TextAsset	ta		=(TextAsset)Resources.Load(string.Format("data/move{0}",no));
		string[,]	grid	=CSVReader.SplitCsvGrid(ta.text);
		// GetUpperBound(1) is the last row index. The loop skips row 0, the header, and the last
		// two rows: maxrow 5 reads rows 1–3. Column 0 (mid) isn't stored, so list position follows
		// row order.
		int			maxrow	=grid.GetUpperBound(1);
		m_movepartten.Clear();
		for(int i=1; i<maxrow-1; i++)
		{
			m_movepartten.Add(new Vector3(float.Parse(grid[1,i]),float.Parse(grid[2,i]),float.Parse(grid[3,i])));
		}
	}
}
