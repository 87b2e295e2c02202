/*
 * Tracks the player's health, which enemies lower through currentHealth. Each frame it compares
 * that value with the last seen one to update the slider, the text and the hurt sound. When health
 * reaches zero or below, the death branch runs once, plays the death animation and sound, and
 * reloads the LevelToLoad scene five seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {

    public float Health = 100f;
    private float maxHealth;
    [HideInInspector]
    public float currentHealth;
    private float lastHealth;

    public float loadTime = 8f;

    [HideInInspector]
    public bool isDead;

    private AudioSource source;

    public AudioClip hurtSound;
    public AudioClip deadSound;
    public Slider healthBar;
    public Text text;

    public int LevelToLoad;

    private Animator anim;

    void Start()
    {
        maxHealth = Health;
        source = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        isDead = false;
    }


    /// <summary>
    /// Awake runs before Start, so the slider and currentHealth are set from Health first.
    /// </summary>
    void Awake()
    {
        healthBar.maxValue = Health;
        healthBar.value = Health;
        currentHealth = Health;
        lastHealth = Health;
    }

    void Update()
    {
        if (currentHealth <= 0 & isDead == false)
        {
            text.text = "0 / " + maxHealth;
            isDead = true;
            healthBar.value = 0;
            anim.SetTrigger("Die");
            source.clip = deadSound;
            source.Play();
            Invoke("ReloadScene", 5);
        }

        // Requires health above zero, so a lethal hit is left to the death branch above.
        if (currentHealth < lastHealth & currentHealth > 0)
        {
            text.text = currentHealth + " / " + maxHealth;
            source.clip = hurtSound;
            source.Play();
            healthBar.value = currentHealth;
            lastHealth = currentHealth;
        }
    }

    void ReloadScene()
    {
        SceneManager.LoadScene(LevelToLoad);
    }
}
