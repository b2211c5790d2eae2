/*
 * Runs the player fighter from the keyboard: arrows move and jump, Down enters the shit stance,
 * Space attacks and Z holds a shield. Each action checks and sets _stt, and landing, OutAttack and
 * hit move it back to run or idle based on _dirMove, so the status value gates every input.
 * Attacks give the enemy a one-in-three chance to shield, landed blows are found by a raycast in
 * CheckAttack, and incoming blows cost mana while shielding or hp otherwise, with 0 hp reported to
 * GAmeManager.Lose.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    public static PlayerControl Instance;
    public Animator _ani;
    public Rigidbody2D _rig;
    public Vector2 _hightJump;
    /// <summary>
    /// True from a jump until the next ground contact; several actions behave differently in the
    /// air.
    /// </summary>
    bool _isJump;
    /// <summary>
    /// Set when an attack starts and cleared by OutAttack, ChangIsAttack, a hit or a landing; it
    /// blocks starting another attack meanwhile.
    /// </summary>
    bool _isAttack;
    int countHit;
    /// <summary>
    /// Combo step: the n-th attack since the last reset plays animation attackn, so a second
    /// chained attack plays attack2.
    /// </summary>
    int countAttack;
    /// <summary>
    /// Horizontal direction of travel, -1, 0 or 1 on x, kept while attacking or airborne so the
    /// state after an attack or landing can resume running.
    /// </summary>
    public Vector2 _dirMove;
    public Transform Ori;
    public Transform Tar;
    float hp;
    float mana;
    public UISprite hpBar;
    public UISprite manaBar;
    public status _stt;
  
    void ChangeHp()
    {
        hpBar.fillAmount = hp / 20;
    }
    void ChangeMana() 
    {
      
        manaBar.fillAmount = mana / 10;
    }
    #region CMessange
  
    void Awake()
    {
        // Set in Awake so the instance exists before any Start, including EnemyControl's, runs.
        Instance = this;
        _stt = status.idle;
    }
	// Use this for initialization
	void Start () 
    {
        hp = 20;
        mana = 10;
    }
    void Update()
    {
        // MOVE
        if (_stt==status.run || _stt==status.idle || _isJump && _stt==status.attack) 
        {
            transform.position += new Vector3(_dirMove.x * Time.smoothDeltaTime * 3.8f,0,0);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            OnMoveLeft();
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            OnMoveRight();
        }
        //JUMP
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Jump();
        }
        // SHIT
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            OnShit();
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            OutShit();
        }
        //ATTACK
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Attack();
        }
        //SHIELD
        if (Input.GetKeyDown(KeyCode.Z))
        {
            OnShield();
        }
        if (Input.GetKeyUp(KeyCode.Z))
        {
            OutShield();
        }

        // Releasing either arrow stops horizontal movement, even if the other arrow is still held.
        if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow))
        {
            MoveOut();
        }
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -6.2f,6.2f) ,transform.position.y,transform.position.z);
	}
     void OnCollisionEnter2D(Collision2D col)
    {
         //RUN
        if (col.gameObject.tag == "ground")
        {
            // Landing while knocked down plays standup and clears the jump and attack flags
            // without changing _stt.
            if (_stt == status.hitfinal)
            {
                _ani.Play("standup",0,0);
                _isJump = false;
                _isAttack = false;
            }
            else if (_isJump)
            {
                _isJump = false;
                // A jump from a run resumes running in the held direction; calling OnMoveRight or
                // OnMoveLeft again resets facing and _dirMove.
                if (_stt == status.run)
                {
                    _ani.Play("run", 0, 0);
                    if (_dirMove.x > 0)
                    {
                        OnMoveRight();
                    }
                    else
                    {
                        OnMoveLeft();
                    }
                }
                else if (_stt == status.idle)
                {
                    Idle();
                }
                else if (_stt == status.attack)
                {
                    // An attack pressed in the air continues on landing: with _isJump already
                    // false, Attack takes its attack-state branch, so after a jumpattack with
                    // countAttack 0 the landing plays attack1.
                    if (_isAttack)
                    {
                        _isAttack = false;
                        Attack();
                    }
                    else if (_dirMove.x > 0)
                    {
                        _stt = status.run;
                        transform.eulerAngles = new Vector2(0, 0);
                        _ani.Play("run", 0, 0);
                    }
                    else if (_dirMove.x < 0)
                    {
                        _stt = status.run;
                        transform.eulerAngles = new Vector2(0, 180);
                        _ani.Play("run", 0, 0);
                    }
                    else
                    {
                        _stt = status.idle;
                    }
                }
            }
            
        }
    }
  
    #endregion
    //SHIELD

     
     public void OnShield()
     {
         // Shield starts only from idle or run; from the shit stance it becomes shieldshit, and
         // other states ignore Z.
         if (_stt == status.idle || _stt == status.run)
         {
             _ani.Play("shield", 0, 0);
             _stt = status.shield;
         }
         else if (_stt == status.shit)
         {
             _ani.Play("shitshield", 0, 0);
             _stt = status.shieldshit;
         }
     }
     public void OutShield()
     {
         // Releasing Z returns to running if a direction is still set, else to idle; from
         // shieldshit it returns to the shit stance.
         if (_stt== status.shield)
         {
             if (_dirMove.x > 0) 
             {
                 _stt = status.run;
                 transform.eulerAngles = new Vector2(0, 0);
                 _ani.Play("run", 0, 0);
             } 
             else if (_dirMove.x < 0) 
             {
                 _stt = status.run;
                 transform.eulerAngles = new Vector2(0,180);
                 _ani.Play("run", 0, 0);
             }
             else
             {
                 Idle();

             }
         }
         else if(_stt==status.shieldshit)
         {
             _stt = status.shit;
             _ani.Play("shit", 0, 0);
             _dirMove = Vector2.zero;
         }
     }
    //ATTACK

     public void Attack() 
     {
         // From run or idle a new attack starts only when none is active; on the ground it
         // advances the combo, in the air it plays jumpattack without touching countAttack.
         if (_stt == status.run || _stt == status.idle)
         {
             if (!_isAttack)
             {
                 _isAttack = true;
                 if (!_isJump)
                 {
                     countAttack++;
                     _ani.Play("attack" + countAttack, 0, 0);
                     _stt = status.attack;
                     AudioControl.Instance.OpenSound("attack2");
                     // Random.Range with int bounds returns 0, 1 or 2, so the enemy is asked to
                     // shield one time in three; the enemy's Shield override decides whether it
                     // actually blocks.
                     if (UnityEngine.Random.Range(0, 3) == 1)
                     {
                         EnemyControl.Instance.Shield();
                     }  
                 }
                 else
                 {
                     _ani.Play("jumpattack", 0, 0);
                     _stt = status.attack;
                     if (UnityEngine.Random.Range(0, 3) == 1)
                     {
                         EnemyControl.Instance.Shield();
                     }
                     AudioControl.Instance.OpenSound("attack2");
 
                 }
                
             }
         }
         else if (_stt == status.shit)
         {
             if (!_isAttack)
             {
                 _isAttack = true;
                 _stt = status.shitattack;
                 _ani.Play("shitattack", 0, 0);
                 if (UnityEngine.Random.Range(0, 3) == 1)
                 {
                     EnemyControl.Instance.Shield();
                 }
                 AudioControl.Instance.OpenSound("attack2");
             }
         }
         else if (_stt == status.attack && !_isJump) 
         {
             if (!_isAttack)
             {
                 _isAttack = true;
                 countAttack++;
                 _ani.Play("attack" + countAttack, 0, 0);
                 _stt = status.attack;
                 if (UnityEngine.Random.Range(0, 3) == 1)
                 {
                     EnemyControl.Instance.Shield();
                 }
                 AudioControl.Instance.OpenSound("attack2");

             }
         }
     }
     void OutAttack()
     {
         // Ending an attack always resets the combo and the attack flag before choosing the next
         // state from _dirMove.
         countAttack = 0;
         _isAttack = false;
         if (_stt == status.attack)
         {
             if (!_isJump)
             {
                 if (_dirMove.x > 0)
                 {
                     _stt = status.run;
                     transform.eulerAngles = new Vector2(0, 0);
                     _ani.Play("run", 0, 0);
                 }
                 else if (_dirMove.x < 0)
                 {
                     _stt = status.run;
                     transform.eulerAngles = new Vector2(0, 180);
                     _ani.Play("run", 0, 0);
                 }
                 else
                 {
                     Idle();

                 }
             }
             else //CHANGE STATUS WHEN ATTACK IN SKY
             {
                 if (_dirMove.x > 0)
                 {
                     _stt = status.run;
                     transform.eulerAngles = new Vector2(0, 0);
                     _ani.Play("run", 0, 0);
                 }
                 else if (_dirMove.x < 0)
                 {
                     _stt = status.run;
                     transform.eulerAngles = new Vector2(0, 180);
                     _ani.Play("run", 0, 0);
                 }
                 else
                 {
                     _stt = status.idle;
                 }
             }
         }
         else if (_stt == status.shitattack)
         {
             _stt = status.shit;
             _ani.Play("shit", 0, 0);
             _dirMove = Vector2.zero;
         }
     }
     void ChangIsAttack()
     {
         _isAttack = false;
     }
    //IDLE

     void Idle() 
     {
        _stt = status.idle;
         _dirMove = Vector2.zero;
         _ani.Play("idle",0,0);
        
     }

    //SHIT

     public void OnShit() 
     {
         // The shit stance can only start on the ground from idle or run, and it clears any
         // movement direction.
         if (_stt == status.run || _stt == status.idle)
         {
             if (!_isJump)
             {
                 _stt = status.shit;
                 _ani.Play("shit", 0, 0);
                 _dirMove = Vector2.zero;
             }
         }
     }
     public void OutShit()
     {
         if (_stt == status.shit)
         {
             _stt = status.idle;
             _dirMove = Vector2.zero;
             _ani.Play("idle", 0, 0);
         }
         else if (_stt == status.shieldshit)
         {

             _stt = status.shield;
             _dirMove = Vector2.zero;
             _ani.Play("shield", 0, 0);

         }
     }

    //MOVE

     public void OnMoveLeft()
     {
         // Facing and run animation change only from idle or run, but _dirMove is set in every
         // state, so a direction pressed during an attack or shield is used when that action ends.
         if (_stt == status.idle || _stt == status.run)
         {
             if (_stt == status.idle && !_isJump)
             {
                 _ani.Play("run", 0, 0);
             }
             _stt = status.run;
             transform.eulerAngles = new Vector2(0, 180);
         }
         _dirMove = new Vector2(-1, 0);
         
     }
     public void OnMoveRight()
     {
         if (_stt == status.idle || _stt == status.run )
         {
             if (_stt == status.idle && !_isJump)
             {
                 _ani.Play("run", 0, 0);
             }
             
             _stt = status.run;
             _dirMove = new Vector2(1, 0);
             transform.eulerAngles = new Vector2(0, 0);
         }
         _dirMove = new Vector2(1, 0);
        
     }
     public void MoveOut() 
     {
         _dirMove = Vector2.zero;
         if (_stt == status.run && !_isJump)
         {
             _ani.Play("idle", 0, 0);
         }
         if (_stt == status.run)
         {
             _stt = status.idle;
         }
     }

    //JUMP

     public void Jump()
     {
         // Jumps only from idle or run and only when not already airborne; _isJump stays true
         // until ground contact.
         if(_stt==status.idle || _stt==status.run)
         {
             if(!_isJump)
             {
                 _isJump = true;
                 _ani.Play("jump",0,0);
                 _rig.velocity = _hightJump;
             }
         }
     }
    
     public void hit() 
     {
         // && binds tighter than ||: shieldshit blocks every hit, while a plain shield blocks only
         // when the enemy's _isShit is false; either way a block needs at least 1 mana and costs
         // exactly 1.
         if (_stt == status.shieldshit || _stt ==status.shield && !EnemyControl.Instance._isShit)
         {
             if (mana >= 1)
             {
                 mana--;
                 ChangeMana();
                 return;
             }

         }
         hp--;
         ChangeHp();
         _isAttack = false;
        countAttack = 0;
        countHit++;
         // Hits one to three play a short reaction; the fourth unblocked hit launches the player
         // away from the enemy, moves it to layer nohit and resets the count. Example: player at x
         // = -1, enemy at x = 2 gives velocity (-3, 6).
         if (countHit < 4)
         {
             _ani.Play("hit", 0, 0);
             _stt = status.hit;
         }
         else 
         {
             _ani.Play("hitfinal", 0, 0);
             gameObject.layer = LayerMask.NameToLayer("nohit");
             _rig.velocity = new Vector2(Mathf.Sign(transform.position.x - EnemyControl.Instance.transform.position.x)*3, 6);
             _stt = status.hitfinal;
             countHit = 0;
         }
         // Checked after the reaction, so the losing hit still sets hit or hitfinal before
         // GAmeManager.Lose overrides the animation and state.
         if(hp<=0)
         {
             GAmeManager.Instance.Lose();
         }
     }
     void OutHit() 
     {
         // Recovery after a hit: back to idle and to layer player, undoing the nohit layer set on
         // knockdown.
         Idle();
         gameObject.layer = LayerMask.NameToLayer("player");
     }
    void CheckAttack() 
    {


        // Casts from Ori toward Tar over exactly their distance, with mask 1 << 9 limiting it to
        // colliders on layer 9.
        RaycastHit2D ray = Physics2D.Raycast(Ori.position, Tar.position - Ori.position, Vector3.Distance(Tar.position, Ori.position), 1 << 9);
        if (ray.collider != null)
        {
            EnemyControl.Instance.Hit();
            AudioControl.Instance.OpenSound("hit");
            // Each landed blow refills 0.5 mana up to the cap of 10, so two blows pay for one more
            // block.
            mana += 0.5f;
            if (mana > 10)
            {
                mana = 10;
            }
            ChangeMana();
        }
    }

    public enum status 
    {
        idle,
        run,
        shit,
        attack,
        shitattack,
        shield,
        shieldshit,
        hit,
        hitfinal,
        die

    }
}
