/*
 * Drives the enemy fighter's AI: from start it keeps choosing between running toward the player,
 * attacking and idling, using random rolls and delayed Invoke("Attack") calls that Shield, Hit,
 * win and lose cancel. It keeps 20 hp and 10 mana, shown as fill fractions on two UISprite bars.
 * Landed blows are found by a raycast from Ori to Tar; taken blows cost mana while shielding or hp
 * otherwise, four unshielded hits in a row knock it down, and 0 hp reports the player's win to
 * GAmeManager.
 */
using UnityEngine;

public class Girl1Control : EnemyControl {
    int countAttack;
    /// <summary>
    /// Unshielded hits taken since the last knockdown or shield; the fourth triggers hitfinal.
    /// </summary>
    int countHit;
    public Transform Ori;
    public Transform Tar;
    float hp;
    float mana;
    public UISprite hpBar;
    public UISprite manaBar;
    
    protected override void DoStart()
    {
        base.DoStart();
        hp = 20;
        mana = 10;
        // Starts the AI loop; every later decision chains from CallAttack, Attack and the Invoke
        // calls they schedule.
        CallAttack();
        
    }

    protected override void DoUpdate()
    {
        base.DoUpdate();
        // While running, advances 4 units per second along _dirMove. Attack uses a tighter 1-unit
        // reach, so a CallAttack made here at a gap of 1.1 only leads back to Move, and the
        // fighter keeps closing until the gap is under 1.
        if (_stt == status.run)
        {
            transform.position += new Vector3(_dirMove.x * Time.smoothDeltaTime * 4, 0, 0);
            if (Mathf.Abs(this.transform.position.x - PlayerControl.Instance.transform.position.x) < 1.2f && !_isAttack && PlayerControl.Instance._stt != PlayerControl.status.hitfinal)
            {
               CallAttack();
            }

        }
        if (_stt == status.attack) {
            if (Mathf.Abs(this.transform.position.x - PlayerControl.Instance.transform.position.x) < 1.2f && !_isAttack && PlayerControl.Instance._stt != PlayerControl.status.hitfinal)
            {
               
                CallAttack();
            }
        }
    }
    void CallAniCallAttack()
    {
        CallAttack();
    }
    void CallAniOutAttack()
    {
       OutAttack();
    }
    public override void CallAttack()
    {
        base.CallAttack();
        // Random.Range with int bounds excludes the maximum, so values are 0, 1 or 2 and this
        // pause-first branch runs one time in three, delaying the attack by 0.01 to 0.5 seconds.
        if (UnityEngine.Random.Range(0, 3) == 0)
        {
            Idle();
            Invoke("Attack", Random.Range(0.01f, 0.5f));
        }

        else
        {
            Attack();
        }

        // Faces the player: rotation y 0 when the player is to the right, 180 when to the left.
        if (transform.position.x < PlayerControl.Instance.transform.position.x)
        {
            this.transform.eulerAngles = new Vector2(0, 0);
        }
        else
        {
            this.transform.eulerAngles = new Vector2(0, 180);
        }

    }
    protected override void DoOnCollisionEnter(Collision2D col)
    {
        base.DoOnCollisionEnter(col);
        if (col.gameObject.tag == "ground" && _stt == status.hitfinal)
        {
            _ani.Play("standup",0,0);
        }

    }


    public override void Attack()
    {
        base.Attack();
        // Never attacks a knocked-down player; it idles and retries after 0.01 to 0.8 seconds.
        if (PlayerControl.Instance._stt == PlayerControl.status.hitfinal)
        {
            Idle();
            Invoke("Attack",Random.Range(0.01f,0.8f));
            return;
        }
        if (Mathf.Abs(this.transform.position.x - PlayerControl.Instance.transform.position.x) > 1f)
        { 
            _isAttack = false;
            Move();
        }
        else
        {
            _stt = status.attack;
           // Keeps the combo in range: a count of 3 resets to 0 and the increment below plays
           // attack1 again, so only attack1 to attack3 are requested.
           if(countAttack>2)
               countAttack=0;
           if (PlayerControl.Instance._stt == PlayerControl.status.shield)
           {            
               // Against a shielding player, a 1-in-4 roll (values 0 to 3) picks shitattack
               // instead of the next combo step.
               if (UnityEngine.Random.Range(0, 4) == 0) 
               {

                   _ani.Play("shitattack", 0, 0);
                   AudioControl.Instance.OpenSound("attack");
               } 
               else 
               {
                   countAttack++;
                   _ani.Play("attack" + countAttack, 0, 0);
                   AudioControl.Instance.OpenSound("attack");
               }
           }
           else if(PlayerControl.Instance._stt == PlayerControl.status.shieldshit)
           {
               // A player in shieldshit gets the same 1-in-4 shitattack roll; otherwise a combo
               // step plays.
               if (UnityEngine.Random.Range(0, 4) == 0)
               {
                   AudioControl.Instance.OpenSound("attack");
                   _ani.Play("shitattack", 0, 0);
               }
               else 
               {
                   if (PlayerControl.Instance._stt == PlayerControl.status.shit)
                   {
                       if (UnityEngine.Random.Range(0, 4) == 0)
                       {
                           AudioControl.Instance.OpenSound("attack");
                           _ani.Play("shitattack", 0, 0);
                       }
                       else
                       {
                           countAttack++;
                           AudioControl.Instance.OpenSound("attack");
                           _ani.Play("attack" + countAttack, 0, 0);
                       }
                   }
                   else
                   {
                       countAttack++;
                       AudioControl.Instance.OpenSound("attack");
                       _ani.Play("attack" + countAttack, 0, 0);
                   }
               }

           }
            else
           {
                countAttack++;
                AudioControl.Instance.OpenSound("attack");
               _ani.Play("attack" + countAttack, 0, 0);
           }
            
           

            _isAttack = true;
        }
    }
    public override void OutAttack()
    {
        base.OutAttack();
        _isAttack = false;
        countAttack = 0;
        Idle();
        Invoke("Attack", Random.Range(0.01f, 0.8f));
      
    }
    public override void Idle()
    {
        base.Idle();
        _stt = status.idle;
        _dirMove = Vector2.zero;
        _ani.Play("idle", 0, 0);
 
    }
    public override void Move()
    {
        base.Move();
        _ani.Play("run", 0, 0);
        _stt = status.run;
        if (transform.position.x < PlayerControl.Instance.transform.position.x)
        {
            _dirMove = new Vector2(1, 0);
            transform.eulerAngles = new Vector2(0, 0);
        }
        else
        {
            _dirMove = new Vector2(-1, 0);
            transform.eulerAngles = new Vector2(0, 180);
        }
    }
    public override void Shield()
    {

        base.Shield();
        // Only blocks when the player is within 1.6 units and this fighter is idle or running;
        // attacking, hit or knocked-down states ignore the request.
        if (Mathf.Abs(this.transform.position.x - PlayerControl.Instance.transform.position.x) < 1.6f)
        {
            if (_stt == status.idle || _stt == status.run)
            {
                countHit = 0;
                if (transform.position.x < PlayerControl.Instance.transform.position.x)
                {
                    this.transform.eulerAngles = new Vector2(0, 0);
                }
                else
                {
                    this.transform.eulerAngles = new Vector2(0, 180);
                }

                if (PlayerControl.Instance._stt == PlayerControl.status.shitattack)
                {
                    _ani.Play("shitshield", 0, 0);
                }
                else
                {
                    _ani.Play("shield", 0, 0);
                }
                _stt = status.shield;
                // Cancels the scheduled Attack so the block is not interrupted; OutShield restarts
                // the loop through CallAttack.
                CancelInvoke("Attack");
            }
        }
    }
    public override void Hit()
    {
        base.Hit();
        // While shielding, each hit costs 1 mana instead of hp; with mana below 1 the hit goes
        // through.
        if (_stt == status.shield && mana >= 1)
        {
            mana--;
            ChangeMana();
            return;
        }

        hp--;
        ChangeHp();
        CancelInvoke("Attack");
        countHit++;
        _isAttack = false;
        // Hits one to three play the short hit reaction; the fourth launches the fighter and moves
        // it to layer nohit until OutHit restores layer enemy.
        if (countHit < 4)
        {
            _ani.Play("hit", 0, 0);
            _stt = status.hit;
        }
        else
        {
          
            _ani.Play("hitfinal", 0, 0);
            gameObject.layer = LayerMask.NameToLayer("nohit");
            // Horizontal push of 3 away from the player plus 6 upward: with this fighter at x = 2
            // and the player at x = 0, the velocity is (3, 6).
            _rig.velocity = new Vector2(Mathf.Sign(-PlayerControl.Instance.transform.position.x +transform.position.x) * 3, 6);
            _stt = status.hitfinal;
            countHit = 0;
        }
        if(hp<=0)
        {
            GAmeManager.Instance.win();
        }
    }

    public override void OutHit()
    {
        base.OutHit();
        _stt = status.idle;
        CallAttack();
        gameObject.layer = LayerMask.NameToLayer("enemy");
         
    }
    void CallAniOutHit()
    {
        OutHit();
    }
    public override void OutShield()
    {
        base.OutShield();
        Idle();
        CallAttack();
    }
    void CallAniOutShield()
    {
        OutShield();
    }
    void CheckAttack() 
    {
        // Casts from Ori toward Tar over exactly their distance; the mask 1 << 8 limits hits to
        // colliders on layer 8.
        RaycastHit2D ray = Physics2D.Raycast(Ori.position, Tar.position - Ori.position, Vector3.Distance(Ori.position, Tar.position), 1 << 8);
        if(ray.collider!=null)
        {
            PlayerControl.Instance.hit();
            AudioControl.Instance.OpenSound("hit");
            // Each landed blow refills 0.5 mana, capped at 10: 9.8 becomes 10.
            mana += 0.5f;
            if (mana > 10)
            {
                mana = 10;
            }
            ChangeMana();
        }
    }
    void ChangeHp()
    {
        // Bar fill is hp as a fraction of the starting 20, so 15 hp shows 0.75.
        hpBar.fillAmount = hp/ 20;
    }
    void ChangeMana()
    {
        manaBar.fillAmount = mana/10;
    }

    public override void win()
    {
        base.win();
        _stt = status.idle;
        Idle();
        // CancelInvoke with no arguments drops every pending Invoke on this component, so no
        // queued Attack runs after the round ends.
        CancelInvoke();
        enabled = false;
    }
    public override void lose()
    {
        base.lose();
        _stt = status.idle;
        _ani.Play("hitfinal", 0, 0);
        enabled = false;
        CancelInvoke();
        _rig.velocity = new Vector2(Mathf.Sign(-PlayerControl.Instance.transform.position.x + transform.position.x) * 3, 6);
    }
}
