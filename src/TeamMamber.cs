/*
 * Makes a party member that survives scene loads, walks toward the player each physics step while
 * following and outside its trigger range, and deactivates itself when the game manager raises its
 * hide event. Its trigger sets closePlayer when the Player-tagged collider enters, which pauses
 * movement. After movement stops, about 0.3 seconds of idle time pass before the walk animation is
 * switched off. Start needs the player and game manager singletons to exist already.
 */
using System;
using UnityEngine;

public class TeamMamber : MonoBehaviour
{
    public Animator ani;

    public float moveSpeed = 10;

    public bool isWalking;
    public bool isFollowing;
    private bool closePlayer;
    private Transform player;

    private Transform tran;

    /// <summary>
    /// Seconds since movement last stopped; reset to zero on every moving step and after the
    /// animation is turned off.
    /// </summary>
    private float time;
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    void Start()
    {
        tran = GetComponent<Transform>();
        player = playercontrol.playerInstance.transform;
        GameManager.instanceGM.hutaoHide += Hide;
    }
    private void Hide(object sender, EventArgs e)
    {
        gameObject.SetActive(false);
    }
    private void FixedUpdate()
    {
        if (closePlayer == false && isFollowing == true)   //一定范围内，跟随主角
        {
            CloseTpPlayer(); //传送到角色旁边
            WatchPlayer(); //移动动画朝向判定
            time = 0;
        }
        else if(time < 0.3f)
        {
            time += Time.deltaTime;
        }
        else
        {
            // Reached only once time has passed 0.3 s, about 15 steps at the default 0.02 s fixed
            // step, so brief pauses don't flicker the walk animation.
            ani.SetBool("isMoving", false);
            time = 0;
        }

    }
    private void CloseTpPlayer()
    {        
        ani.SetBool("isMoving", true);
        // MoveTowards caps each step at moveSpeed × deltaTime, e.g. 10 × 0.02 = 0.2 units, and
        // never overshoots the player's position.
        transform.position = Vector2.MoveTowards(transform.position, player.position, moveSpeed * Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        print("close");
        if (other.CompareTag("Player"))
        {
            closePlayer = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        print("far");
        if (other.CompareTag("Player"))
        {
            closePlayer = false;
        }
    }
    /// <summary>
    /// Feeds the offset toward the player into the animator's direction parameters. When not
    /// following, it faces down with (0, -1).
    /// </summary>
    public void WatchPlayer()
    {
        if (isFollowing == true)
        {
            ani.SetFloat("deltaX", player.position.x - tran.position.x);
            ani.SetFloat("deltaY", player.position.y - tran.position.y);
        }
        else
        {
            ani.SetFloat("deltaX", 0);
            ani.SetFloat("deltaY", -1);
        }
    }

    public void OnDestroy()
    {
        // Unsubscribes so the game manager's event stops calling Hide on a destroyed member.
        GameManager.instanceGM.hutaoHide -= Hide;
    }
}
