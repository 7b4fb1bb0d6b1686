/*
 * Drives the title screen as a small state machine over four panels. State 0 waits for a touch or
 * mouse release before showing the menu buttons, state 1 is the menu, state 2 is set while the
 * game scene loads, and state 3 shows the help panel until a later touch. Button and checkbox
 * callbacks arrive by name through OnClickUpGameRun and OnActivate. They switch panels, save
 * option toggles, or reset saved progress to starting values.
 */
using UnityEngine;

public class GameTitle: MonoBehaviour{
    public UIImageButton    m_startgame;
    public UIImageButton    m_option;
    
    public GameObject      m_pressanykey,m_subject;	

	public AudioClip[] m_snd;
	public AudioSource m_bgm;
	
	int						m_state;	
	/// <summary>
	/// Seconds the help panel has been open; only counted in state 3.
	/// </summary>
	float					m_timer;

	public UIPanel          m_panel_main;
	public UIPanel          m_panel_option;
	public UIPanel          m_panel_reset;
	public UIPanel          m_panel_tutorial;
	
	/// <summary>
	/// Re-applies the fixed fullscreen resolution whenever the app regains focus.
	/// </summary>
	void OnApplicationFocus(bool focus){
		if (focus){
			Screen.SetResolution (define.screenwidth,define.screenheight, true);
			Screen.fullScreen = true;			
		}		
	}
	void Awake() {
		define.Instance.read_option();
	}
	/// <summary>
	/// At first only the title art and the press-any-key prompt are visible; the buttons stay
	/// hidden until Update sees input.
	/// </summary>
	void  Start() {
		m_panel_main.transform.localScale 		= new Vector3(define.ratiox,define.ratioy,1);
		m_panel_option.transform.localScale 	= new Vector3(define.ratiox,define.ratioy,1);
		m_panel_reset.transform.localScale 		= new Vector3(define.ratiox,define.ratioy,1);
		m_panel_tutorial.transform.localScale 	= new Vector3(define.ratiox,define.ratioy,1);

		m_pressanykey.active = true;
		m_subject.active = true;

        m_startgame.gameObject.SetActiveRecursively(false);
        m_option.gameObject.SetActiveRecursively(false);
		
		define.Instance.PlayBGM(m_bgm);
	}
	
	void  Update() {
		if (m_state == 0) {
			if (Input.touchCount > 0 || Input.GetMouseButtonUp (0)) {
				m_state 				= 1;
				m_pressanykey.active 	= false;
                m_panel_main.gameObject.SetActiveRecursively(true);
                m_startgame.gameObject.SetActiveRecursively(true);
                m_option.gameObject.SetActiveRecursively(true);   
				define.Instance.PlayWave(audio,m_snd[0]);
			}
		} else if (m_state == 3) {
			// Input in the first 0.5 s of help is ignored, so a touch still held from the help
			// button does not close it at once. After that, any input returns to the main panel.
			m_timer 		+= Time.deltaTime;
			if (m_timer > 0.5f) {
				if (Input.touchCount > 0 || Input.GetMouseButtonUp(0)) {
					m_state 					= 1;
					m_timer 					= 0;
					m_panel_option.gameObject.SetActiveRecursively(false);
                    m_panel_reset.gameObject.SetActiveRecursively(false);
					m_panel_tutorial.gameObject.SetActiveRecursively(false);
                    m_panel_main.gameObject.SetActiveRecursively(true);
				}
			}
		}
	}
	/// <summary>
	/// State 2 stops Update from reacting while scene 2 fades in.
	/// </summary>
	void  onClickGameStart() {
		define.Instance.PlayWave (audio, m_snd[1]);
		m_state 				= 2;
		AutoFade.LoadLevel( 2, 1.5f,1.5f,Color.black);
	}
	/// <summary>
	/// Shows only the option panel, hiding the main, reset and help panels.
	/// </summary>
	void  onClickOption() {
        m_panel_main.gameObject.SetActiveRecursively(false);
		m_panel_reset.gameObject.SetActiveRecursively(false);
		m_panel_tutorial.gameObject.SetActiveRecursively (false);
		m_panel_option.gameObject.SetActiveRecursively(true);
	}
	void  onClickMusic(bool check){
		define._enablemusic 		= check;
		define.Instance.PlayBGM(m_bgm);
		define.Instance.save_option ();
	}
	void  onClickSound(bool check) {
		define.Instance.PlayWave(audio, m_snd[0]);
		define._enablesound			= check;
		define.Instance.save_option ();
	}
	void  onClickVibrate(bool check) {
		define.Instance.PlayWave(audio,m_snd[0]);
        define._viarate             = check ? 1:0;
		define.Instance.save_option ();
	}
	void  onClickReset() {
		m_panel_option.gameObject.SetActiveRecursively(false);
		m_panel_reset.gameObject.SetActiveRecursively(true);
	}
	/// <summary>
	/// Resets the timer so the 0.5 s input delay in Update starts now.
	/// </summary>
	void  onClickHelp() {
        m_panel_main.gameObject.SetActiveRecursively(false);
		m_panel_option.gameObject.SetActiveRecursively(false);
		m_panel_reset.gameObject.SetActiveRecursively(false);
		m_panel_tutorial.gameObject.SetActiveRecursively (true);
        m_timer             = 0;
		m_state 			= 3;
	}
	/// <summary>
	/// Index 0 (Yes) resets tutorials, hp to 200, coins, stage, bombs to 2, upgrades and the
	/// purchase flag to starting values, then saves. Both answers return to the main panel.
	/// </summary>
	void  onClickResetYES_NO(int index) {
        m_panel_main.gameObject.SetActiveRecursively(true);
		m_panel_option.gameObject.SetActiveRecursively( false);
		m_panel_reset.gameObject.SetActiveRecursively( false);
		if (index == 0) {
			define._tutorial0 			= 0;
			define._tutorial1 			= 0;
			define._tutorial2 			= 0;
			define._mhp 				= 200;
			define._coin 				= 0;
			define._stageno 			= 0;
			define._bombcount 			= 2;
			define._autoreload 			= 0;
			define._ispurchase 			= 0;
			define._upgradGunLv[0] 		= 1;
			define._upgradGunLv[1] 		= 0;
			define._upgradGunLv[2] 		= 0;
			define._upgradGunLv[3] 		= 0;
			define._upgradGunLv[4] 		= 0;
			define._upgradStateLv[0] 	= 1;
			define._upgradStateLv[1] 	= 1;
			define._upgradStateLv[2] 	= 1;
			define._upgradStateLv[3] 	= 1;
			define.Instance.save_information ();
			define.Instance.PlayWave(audio, m_snd[1]);
		}
	}
	void onClickBackOption() {
        m_panel_main.gameObject.SetActiveRecursively(true);
		m_panel_option.gameObject.SetActiveRecursively( false);
		m_panel_reset.gameObject.SetActiveRecursively( false);
	}

	/// <summary>
	/// Maps button names to handlers; butResetYES and butResetNO share one handler, passing index 0
	/// and 1.
	/// </summary>
	void  OnClickUpGameRun(string type) {
		if (type.CompareTo("butStartGame") == 0){
			onClickGameStart ();
		}else if (type.CompareTo("butHelp") == 0){
			onClickHelp();
		}else if (type.CompareTo("butOption") == 0){
			onClickOption();
		}else if (type.CompareTo("butReset") == 0){
			onClickReset();
		}else if (type.CompareTo("butResetYES") == 0){
			onClickResetYES_NO(0);
		}else if (type.CompareTo("butResetNO") == 0){
			onClickResetYES_NO(1);
		}else if (type.CompareTo("butBackOption") == 0){
			onClickBackOption ();
		}
	}
	/// <summary>
	/// Each checkbox toggle is saved immediately through save_option.
	/// </summary>
	void OnActivate(UICheckbox check){
		if (check.name.CompareTo("butMusic") == 0) {
			onClickMusic(check.isChecked);
		}else if (check.name.CompareTo("butSound") == 0) {
			onClickSound(check.isChecked);
		}else if (check.name.CompareTo("butVibrate") == 0) {
			onClickVibrate(check.isChecked);					
		}
	}
}
