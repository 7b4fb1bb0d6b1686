/*
 * Keeps one AutoFade object, made on first use and kept across level loads. LoadLevel arms it and
 * resets its timer; Update then asks for the level once and clears m_Fading after fade-out plus
 * fade-in have run.
 */
using UnityEngine;

// Fades out, loads the level, fades in; lives across level loads. Nothing is drawn here.
public class AutoFade : MonoBehaviour
{
	static AutoFade		m_Instance=null;

	public bool			m_Fading=false;

	int					m_level;
	float				m_fadeout;
	float				m_fadein;
	float				m_timer;

	public static AutoFade	Instance
	{
		get
		{
			if(m_Instance==null)
			{
				GameObject	obj=new GameObject("AutoFade");
				DontDestroyOnLoad(obj);
				m_Instance	=obj.AddComponent<AutoFade>();
			}
			return m_Instance;
		}
	}

	public static void	LoadLevel(int level,float fadeOut,float fadeIn,Color color)
	{
		AutoFade	fade=Instance;
		fade.m_Fading	=true;
		fade.m_level	=level;
		fade.m_fadeout	=fadeOut;
		fade.m_fadein	=fadeIn;
		fade.m_timer	=0f;
	}

	void	Update()
	{
		if(!m_Fading) return;
		float	old	=m_timer;
		m_timer+=Time.deltaTime;
		// Comparing the old and new time fires the load only on the frame that crosses m_fadeout.
		if(old<m_fadeout && m_timer>=m_fadeout)
		{
			Application.LoadLevel(m_level);
		}
		if(m_timer>=m_fadeout+m_fadein)
		{
			m_Fading	=false;
		}
	}

	void	OnDestroy()
	{
		m_Instance	=null;
	}
}
