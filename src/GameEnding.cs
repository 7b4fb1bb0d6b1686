/*
 * Scales the panel by the define ratios, then after six seconds resets the timer and calls
 * AutoFade.LoadLevel(1).
 */
using UnityEngine;

public class GameEnding : MonoBehaviour
{

	public UIPanel		m_panel;

	float					m_timer=0f;
	
	void	Start()
	{
		m_panel.transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
	}
	
	
	void	Update()
	{
		m_timer+=Time.deltaTime;
		if(m_timer>6f)
		{
			m_timer	=0f;
			AutoFade.LoadLevel(1,2.5f,2.5f,Color.black);
		}
	}
}
