/*
 * A projectile that flies straight at its set speed and, on touching a bot, turret, spinning
 * turret or player, calls in five homing missiles around the hit point and then removes itself;
 * hitting an unbreakable wall just removes it. Start fetches the missile prefab from the
 * GameController-tagged object's loader, so that object must exist in the scene. Color, owner and
 * owner object come in through the setters and are passed on to every missile.
 */
using UnityEngine;

public class AirstrikeBeacon : MonoBehaviour
{
    private float bulletSpeed;
    public Rigidbody rb;

    protected Vector3 rotation;
    protected Material m;
    protected Color bulletColor;
    public string bulletOwner;
    public GameObject bulletOwnerObject;
    private AirstrikeMissle airstrikeMissle;

    void Start ()
    {
        airstrikeMissle = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().loader.airstrikeMissle;
        rb = GetComponent<Rigidbody>();
        m = GetComponent<Renderer>().material;
        // The color is applied only here, so setBulletColor must be called before Start runs for
        // it to show on the material.
        m.color = bulletColor;
    }

    void FixedUpdate()
    {
        // Velocity is rewritten every physics step along the current facing, so the beacon stays
        // at rest until setBulletSpeed gives it a nonzero speed.
        rb.velocity = transform.forward * bulletSpeed;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag ("Bot") || other.CompareTag ("Turret") || other.CompareTag ("SpinTurret") || other.CompareTag("Player"))
        {
            // Missiles appear 15 units above the beacon in a cross: three in a row at z offsets
            // -10, -15 and -20, plus two at x ±5 beside the middle one. The offsets are in world
            // axes, not relative to the beacon's facing.
            spawnMissile(0,-10, other.gameObject);
            spawnMissile(0,-20, other.gameObject);
            spawnMissile(0,-15, other.gameObject);
            spawnMissile(5,-15, other.gameObject);
            spawnMissile(-5,-15, other.gameObject);
            Destroy (gameObject);
        }
        else if (other.CompareTag ("UnbreakableWall"))
        {
            Destroy (gameObject);
        }
    }

    private void spawnMissile(int xOffset, int zOffset, GameObject target)
    {
        // Missiles spawn unrotated and turn toward their target in their own Update.
        AirstrikeMissle missle = Instantiate(airstrikeMissle, new Vector3(transform.position.x + xOffset, transform.position.y + 15, transform.position.z + zOffset), Quaternion.identity);
        missle.setTarget(target);
        // Each missile deals a fixed 5 damage.
        missle.setBulletDamage(5f);
        missle.setBulletColor(bulletColor);
        missle.setBulletOwner(bulletOwner);
        missle.setBulletOwnerObject(bulletOwnerObject);
    }
    
    public void setBulletSpeed(float _speed)
    {
        bulletSpeed = _speed;
    }

    public int getBulletDamage()
    {
        return 0;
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
    public string getBulletOwner()
    {
        return bulletOwner;
    }
}
