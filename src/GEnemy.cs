using UnityEngine;

public class GEnemy : GObject
{
	public int			m_atk;
	public int			m_chp;
	public int			m_mhp;
	public float		m_speed;

	int					m_kind;
	int					m_mid;

	public void	create_client(int kind,int idnr,int mid)
	{
		m_kind	=kind;
		m_idnr	=idnr;
		m_mid	=mid;
	}

	// At 0 HP or below the mob tells the battle (GameRuns) and is gone.
	void	set_damage(int damage)
	{
		m_chp-=damage;
		if(m_chp<=0)
		{
			GameObject	runs=GameObject.Find("GameRuns");
			runs.SendMessage("sound_screem",m_kind);
			runs.SendMessage("increase_killcount",this);
			Destroy(gameObject);
		}
	}

	void	set_bombdamage(int damage)
	{
		set_damage(damage);
	}
}
