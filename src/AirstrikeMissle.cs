/*
 * A homing missile that turns toward its assigned target every frame. It flies at 10 units per
 * second and switches to 15 once 2 seconds have passed. It destroys itself as soon as the target
 * is missing or inactive.
 */
using UnityEngine;

public class AirstrikeMissle : BulletController
{
    private GameObject target;
    private float lifetime;
    private int timeForSpeedIncrease;
    private int speed;
    private int upgradedSpeed;
    void Start ()
    {
        rb = GetComponent<Rigidbody>();
        destroyOnCollision = true;
        m = GetComponent<Renderer>().material;
        m.color = bulletColor;

        lifetime = 0f;
        timeForSpeedIncrease = 2;
        speed = 10;
        upgradedSpeed = 15;
    }

    void FixedUpdate()
    {
        rb.velocity = transform.forward * speed;
    }

    void Update()
    {
        // lifetime stops counting at the threshold, after which the faster speed is reassigned
        // each frame.
        if(lifetime < timeForSpeedIncrease)
        {
            lifetime += Time.deltaTime;
        }
        else
        {
            speed = upgradedSpeed;
        }

        if(target != null)
        {
            transform.LookAt(target.transform.position);
        }
        // If setTarget has not been called before the first Update, the missile is destroyed at
        // once.
        if(target == null || !target.activeSelf)
        {
            Destroy(gameObject);
        }
    }

    public void setTarget(GameObject target)
    {
        this.target = target;
    }
}
