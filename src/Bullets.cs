using UnityEngine;

public class Bullets : MonoBehaviour
{
	public int			m_type;

	// The bomb (type 4) kills every mob as soon as it appears.
	void	Start()
	{
		if(m_type==4)
		{
			GameObject.Find("GameRuns").SendMessage("destory_all_enemys");
		}
		Destroy(gameObject);
	}
}
