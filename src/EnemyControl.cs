/*
 * Base enemy behaviour: Unity's Start, Update and collision messages forward to protected virtual
 * Do* hooks, and the public virtual actions are empty so a subclass supplies the fighting logic.
 * The base keeps the x position clamped and publishes the most recently started instance as
 * Instance, which PlayerControl and GAmeManager call directly.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour {
    public static EnemyControl Instance;
    public Animator _ani;
    public Rigidbody2D _rig;
    public bool _isWait;
    protected Vector2 _dirMove;
    protected bool _isAttack;
    public bool _isShit;
    public status _stt;
   
    #region c# msg
    /// <summary>
    /// Sets _isShit, which PlayerControl.hit reads: while it is true, a plain shield no longer
    /// absorbs the hit.
    /// </summary>
    private void ChangIsShitF()
    {
        _isShit = false;
    }
    private void ChangIsShitT()
    {
        _isShit = true;
    }
    void Start()
    {
        DoStart();
    }

    protected virtual void DoStart()
    {
        Instance = this;
    }

    void Update()
    {
        DoUpdate();
    }

    protected virtual void DoUpdate()
    {
        // Keeps the enemy inside the arena: an x of 7 becomes 6.2, while y and z are untouched.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -6.2f, 6.2f)
            , transform.position.y, transform.position.z);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        DoOnCollisionEnter(col);
    }

    protected virtual void DoOnCollisionEnter(Collision2D col)
    {
       
    }
    #endregion 
    private void ChangeIsAttack()
    {
        _isAttack =false;
    }
    
    public virtual void  Attack() 
    {
        if (_isAttack) return;
        
      
    }
    public virtual void CallAttack()
    {

    }

    public virtual void OutAttack()
    {

    }

    public virtual void Shield()
    {

    }

    public virtual void Move()
    {

    }
    public virtual void Idle()
    {

    }
    public virtual void Hit()
    {

    }
    public virtual void OutHit() 
    {

    }

    public virtual void OutShield()
    {

    }
    public virtual void win()
    {

    }
    public virtual void lose()
    {

    }
    public enum status 
    {
        idle,
        shield,
        attack,
        hit,
        hitfinal,
       run
    }
}
