using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fired shot. It leaves the gun at bulletSpeed along the gun's direction, bounces off what it hits,
/// slows by friction and ends once its speed drops below 1; the death line may end it earlier.
/// Its results go into bulletDesroyMsg as it flies.
/// </summary>
public class Bullet : MonoBehaviour
{
    public int damage = 1;
    protected float bulletSpeed;
    /// <summary>
    /// Share of the speed kept on each physics step.
    /// </summary>
    protected float friction = 0.95f;
    public Vector2 bulletVelocity;
    public BulletDestroyMsg bulletDesroyMsg = new BulletDestroyMsg();
    /// <summary>
    /// True while the bullet flies; it ends once.
    /// </summary>
    public bool Survive;

    public List<int> hitBubbleLifeList { get { return bulletDesroyMsg.BubblesLifeList; } }
    public int DestroyBubblesNumber { get { return bulletDesroyMsg.destroyBubbleCount; } set { bulletDesroyMsg.destroyBubbleCount = value; } }
    public bool autoFire { get { return bulletDesroyMsg.autoFire; } set { bulletDesroyMsg.autoFire = value; } }

    protected virtual void Start()
    {
        bulletSpeed = GunController.instance.InitSpeed;
        bulletVelocity = GetComponent<Rigidbody2D>().velocity = transform.right * bulletSpeed;
        Survive = true;
        SoundMananger.instance.playOneShot(SoundMananger.instance.NormalFire);
        BulletProper.instance.Fire(this);
    }

    protected virtual void Update()
    {
    }

    protected virtual void FixedUpdate()
    {
        if (!Survive)
            return;
        // The body's velocity gives the direction, so pushes from fields and bounces keep their effect.
        bulletSpeed *= friction;
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        bulletVelocity = body.velocity = body.velocity.normalized * bulletSpeed;
        if (bulletSpeed < 1)
            SendDestroyMsg();
    }

    /// <summary>
    /// Bounces off along the contact normal; whatever is not a bubble counts as a wall.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (!Survive)
            return;
        bool bubble = coll.gameObject.GetComponent<Record>() != null;
        if (!bubble)
        {
            bulletDesroyMsg.hitWallCount++;
            SoundMananger.instance.playOneShot(SoundMananger.instance.HitWall);
        }
        Vector2 n = coll.contacts[0].normal;
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        float d = Vector2.Dot(body.velocity, n);
        if (d < 0 && Bounces(bubble))
            bulletVelocity = body.velocity = body.velocity - n * (2 * d);
    }

    /// <summary>
    /// A bullet without damage passes through bubbles.
    /// </summary>
    protected virtual bool Bounces(bool bubble)
    {
        return !bubble || damage != 0;
    }

    /// <summary>
    /// Ends the shot: BulletProper hands the result on, then the bullet is removed. Later calls do
    /// nothing.
    /// </summary>
    public void SendDestroyMsg()
    {
        if (!Survive)
            return;
        Survive = false;
        Survival.SurvivalBulletAttribute attr = GetComponent<Survival.SurvivalBulletAttribute>();
        if (attr != null)
            bulletDesroyMsg.BubblesColorIndexList = attr.hitBubbleColorIndexList;
        BulletProper.instance.BulletDestroyed(this);
        Destroy(gameObject);
    }
}
