/*
 * Runs one enemy. A coroutine keeps steering its NavMeshAgent toward the Player-tagged object,
 * Update watches the health field that bullets lower, and a trigger collider deals timed damage to
 * the player. Damage is found by comparing health with the last seen value. At zero or below the
 * enemy dies once: pathing stops, the score is credited and the object is destroyed a second
 * later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class EnemyController : MonoBehaviour {

    public float damage = 15f;

    public float health = 50f;

    public int scoreToKill = 10;

    public float attackSpeed = .5f;

    /// <summary>
    /// Starts at 0.5, so no attack lands before half a second of game time.
    /// </summary>
    private float nextTimeToAttack = .5f;

    private Transform target;

    private SphereCollider trigger;

    private NavMeshAgent agent;

    private Animator anim;

    private float lastHealth;

    public AudioClip deadSound;



    [HideInInspector]
    public AudioSource source;

    private bool isDead;

    void Awake()

    {
        lastHealth = health;
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        // A Player-tagged object must exist when this enemy spawns.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        trigger = GetComponent<SphereCollider>();
        StartCoroutine(Follow(target));
        

    }

	void Update () {
        if (isDead == false)
        {
            if (health > 0f)
            {
                if (health < lastHealth)
                {
                    lastHealth = health;
                    source.Play();
                }
            }
            else
            {
                isDead = true;
                // Stops the Follow coroutine so the disabled agent is no longer given
                // destinations.
                StopAllCoroutines();
                anim.SetTrigger("Die");
                agent.enabled = false;
                Score.score += scoreToKill;
                source.clip = deadSound;
                source.Play();
                GetComponent<Collider>().enabled = false;
                Invoke("Kill", 1);
            }
        }
       
	}

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (Time.time > nextTimeToAttack)
            {
                if (isDead == false)
                {
                    if (!other.GetComponent<PlayerHealth>().isDead)
                    {
                        other.GetComponent<PlayerHealth>().currentHealth -= damage;
                        // With the defaults, 15 damage every 0.5 seconds takes 100 player health
                        // to zero on the seventh hit, three seconds after the first.
                        nextTimeToAttack = Time.time + attackSpeed;
                       
                    }
                }
            }
        }
        
    }

    public void Kill()
    {
        Destroy(gameObject);
    }

    IEnumerator Follow(Transform targetToFollow)
    {
        while (true)
        {
            if (isDead == false)
            {
                agent.SetDestination(targetToFollow.transform.position);
                yield return new WaitForSeconds(.3f);
                
            }
            
        }
    }
}
