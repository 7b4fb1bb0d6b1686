using UnityEngine;




using System.Collections.Generic;



public class MobData
{
	public float		movespeed;
	public int		CurrentHp;
	public int		Attack;
	public int		mid;
}
public class _Regen
{
	public float		time;
	public List<int>	arrays	=new List<int>();
	public float		atkup,chpup;
	public int		boss,rushno,regencount;
}
