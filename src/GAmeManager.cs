/*
 * Ends and restarts a round: win and Lose freeze the player, tell the enemy the outcome, pick the
 * result text, show the game-over panel one second later and play an ad when one is ready.
 * callFight switches both fighters' components on, and the remaining public methods reload scenes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GAmeManager : MonoBehaviour {
    public static GAmeManager Instance;
    public GameObject PanelOver;
    public GameObject KO;
    public GameObject wintext;
    public GameObject losetext;
    public PlayerControl pl;
    public EnemyControl en;
    void Start()
    {
        Instance = this;
    }
    public void win()
    {
       
        KO.SetActive(true);
        AudioControl.Instance.OpenSound("ko");
        PlayerControl.Instance._stt = PlayerControl.status.die;
        PlayerControl.Instance._ani.Play("idle", 0, 0);
      
        // Disabling the component stops its Update, so keyboard input no longer moves or attacks.
        PlayerControl.Instance.enabled =false;
        EnemyControl.Instance.lose();
        wintext.SetActive(true);
        losetext.SetActive(false);
        // Name must match PanelEnable exactly, since Invoke finds the method by string.
        Invoke("PanelEnable", 1);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void Lose() 
    {
      
        KO.SetActive(true);
        AudioControl.Instance.OpenSound("ko");
        PlayerControl.Instance._stt = PlayerControl.status.die;
        PlayerControl.Instance._ani.Play("hitfinal", 0, 0);
        // Knocks the player away from the enemy: a player at x = 1 with the enemy at x = 3 gets
        // velocity (-3, 6).
        PlayerControl.Instance._rig.velocity = new Vector2(Mathf.Sign(PlayerControl.Instance.transform.position.x - EnemyControl.Instance.transform.position.x)*3, 6);
        PlayerControl.Instance.enabled = false;       
        EnemyControl.Instance.win(); 
        wintext.SetActive(false);
        losetext.SetActive(true);
        Invoke("PanelEnable", 1);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
  
    void PanelEnable()
    {
        PanelOver.SetActive(true);
        KO.SetActive(false);
    }
    public void callFight() 
    {
      
        pl.enabled = true;
        en.enabled = true;
    }
    public void rePlay() 
    {
        // Reloading scene a creates fresh objects, so hp and mana are set again by their Start
        // methods.
        Application.LoadLevel("a");
    }
    public void Home() 
    {
        Application.LoadLevel("menu");
    }
}
