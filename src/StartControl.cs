/*
 * Plays the hit and fight sounds on request; Finish hides this object and enables both fighters
 * through GAmeManager.callFight.
 */
using UnityEngine;

public class StartControl : MonoBehaviour {

    void opensound() 
    {
        AudioControl.Instance.OpenSound("hit");
    }
    
    void OpenFight()
    {
        AudioControl.Instance.OpenSound("fight");
    }
    void Finish()
    {
        gameObject.SetActive(false);
        GAmeManager.Instance.callFight();
    }
}
