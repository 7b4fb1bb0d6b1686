using UnityEngine;

// What the shooter can hit: GameRuns sorts the queued hits by position and id.
public class GObject : MonoBehaviour
{
	public int			m_idnr;
	public Vector3		m_dmgpoint;
}
