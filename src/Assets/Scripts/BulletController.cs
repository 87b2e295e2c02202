/*
 * Moves a spawned bullet along its own forward axis, removes it on its first collision or after
 * five seconds, and subtracts its damage from an Enemy-tagged object's health, which that enemy's
 * own Update then reacts to.
 */
using UnityEngine;
using System.Collections;

public class BulletController : MonoBehaviour
{
    public float speed;
    public GameObject target;
    public float damage = 10f;

    void Awake()
    {
        StartCoroutine(Kill());
    }

    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    void OnCollisionEnter(Collision collision)
    {
        target = collision.gameObject;
        Debug.Log("Bullet has touched " + target);
        Destroy(gameObject);
        if (target.CompareTag("Enemy"))
        {
            target.GetComponent<EnemyController>().health -= damage;
        }
    }

    IEnumerator Kill()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }
}
