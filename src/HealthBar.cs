using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's life (0–4) as a sprite and runs the death sequence at zero.
/// </summary>
public class HealthBar : MonoBehaviour
{
    //Sprites for the life bar
    public Sprite fullBar;
    public Sprite threeBar;
    public Sprite halfBar;
    public Sprite oneBar;
    public Sprite emptyBar;

    /// <summary>
    /// Static, so PlayerMovement can change it directly; Start resets it to 4 each time a scene
    /// loads.
    /// </summary>
    public static int life;

    private GameObject player;
    public GameObject deadMenuUI;
    public Animator animator;
    public bool getsdamage;

    [SerializeField] private AudioSource deadMenu;
    [SerializeField] private AudioSource playerExplode;
    [SerializeField] private AudioSource music;

    //Set player life to 4 and declare player game object
    void Start()
    {
        player = GameObject.Find("Player");
        life = 4;
        // getsdamage is false while the iridium shield is active.
        getsdamage = true;
        gameObject.GetComponent<Image>().sprite = fullBar;
    }

    //Update the health bar if gets damage
    public void Update()
    {

        // 4 full, 3 three-bar, 2 half, 1 one-bar, 0 or less dead. Values above 4 keep the current
        // sprite, so pickups cap life at 4.
        if (life < 1)
        {
            Dead();
        }

        else if(life < 2)
        {
            gameObject.GetComponent<Image>().sprite = oneBar;
        }

        else if(life < 3)
        {
            gameObject.GetComponent<Image>().sprite = halfBar;
        }

        else if(life < 4)
        {
            gameObject.GetComponent<Image>().sprite = threeBar;
        }

        else if (life == 4)
        {
            gameObject.GetComponent<Image>().sprite = fullBar;
        }
    }

    //Play explosion sound and reduce player life by one
    public void TakeDamage()
    {
        if (getsdamage)
        {
            life--;
            playerExplode.Play();
        }

    }

    //If the player dies, trigger dead animation and health bar sprite
    //Disabling stops Update, so the death sequence runs once
    private void Dead()
    {
        enabled = false;
        gameObject.GetComponent<Image>().sprite = emptyBar;
        // Resets the static score so the next run starts from zero.
        ScoreManager.score = 0;
        StartCoroutine(DeadCoroutine());
    }

    //Play the death animation, audio and show the dead menu
    private IEnumerator DeadCoroutine()
    {
        music.Stop();
        animator.SetTrigger("Dead");
        // The 0.7 second delay lets the death animation start before the player disappears.
        Destroy(player, 0.7f);
        // Scaled time: the menu sound plays after 2 seconds and the menu appears 2.5 seconds after
        // death.
        yield return new WaitForSeconds(2);
        deadMenu.Play();
        yield return new WaitForSeconds(0.5f);
        deadMenuUI.SetActive(true);
    }

}
