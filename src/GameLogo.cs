/*
 * Plays clip 0, requests the define resolution fullscreen and scales the panel. The timer never
 * resets, so the old-versus-new check calls AutoFade.LoadLevel(1) on exactly one frame.
 */
using UnityEngine;

public class GameLogo : MonoBehaviour
{

	public AudioClip[]		m_snd;
	public UIPanel		m_panel;
		
	float					m_timer=0f;
	
	void	Start()
	{
		define.Instance.PlayWave(audio,m_snd[0]);
		
		Screen.SetResolution(  define.screenwidth, define.screenheight, true );
		
		m_panel.transform.localScale	= new Vector3(define.ratiox,define.ratioy,1f);
	}

	void	Update()
	{
		float	old	=m_timer;
		m_timer+=Time.deltaTime;
		if(old<4f && m_timer >=4f)
		{
			AutoFade.LoadLevel(1,1.5f,1.5f,Color.black);
		}
	}
}
