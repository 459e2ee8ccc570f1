/*
 * Base fields for projectiles: damage, owner name and owner object are set through the setters,
 * and a hit destroys the projectile only when a subclass has set destroyOnCollision.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public Rigidbody rb;
    protected Material m;
    protected Color bulletColor;
    /// <summary>
    /// This is false by default, so a plain BulletController survives every trigger.
    /// </summary>
    protected bool destroyOnCollision;
    public float bulletDamage;
    public string bulletOwner;
    public GameObject bulletOwnerObject;

    void OnTriggerEnter(Collider other)
    {
        if(destroyOnCollision)
        {
            Destroy(gameObject);
        }
    }

    public void setBulletDamage(float damage)
    {
        bulletDamage = damage;
    }

    public void setBulletColor(Color color)
    {
        bulletColor = color;
    }

    public void setBulletOwner(string owner)
    {
        bulletOwner = owner;
    }

    public void setBulletOwnerObject(GameObject obj)
    {
        bulletOwnerObject = obj;
    }
}
