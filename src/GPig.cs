/*
 * A hittable pig that holds only its current and maximum HP.
 */
using UnityEngine;

public class GPig : GObject
{
	public int			m_chp;
	public int			m_mhp;
}
