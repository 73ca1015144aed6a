using System;
using UnityEngine;
using AchieveMent;

/// <summary>
/// Owns the bullet in flight: a bullet reports here when it starts and when it ends, and this
/// raises fireBulletEvent and destroyEvent once per shot.
/// </summary>
public class BulletProper : MonoBehaviour
{
    public static BulletProper instance;
    public Bullet currentBullet;
    /// <summary>
    /// True from the moment a bullet starts until it ends.
    /// </summary>
    public bool isActive;
    /// <summary>
    /// Set by the death line; a revive clears it.
    /// </summary>
    public bool isDead;
    public event Action fireBulletEvent;
    public event Action<BulletDestroyMsg> destroyEvent;
    float readyTime;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        new StartTrigerAchieveFactory().CreateAchieves();
    }

    public void Fire(Bullet bullet)
    {
        currentBullet = bullet;
        isActive = true;
        if (fireBulletEvent != null)
            fireBulletEvent();
        // The fire time is how long the gun was ready before this shot.
        new FireBulletTriggerAchieveFactory(new FireBulletMsg { fireTime = Time.time - readyTime }).CreateAchieves();
    }

    public void BulletDestroyed(Bullet bullet)
    {
        isActive = false;
        readyTime = Time.time;
        new BulletDestroyTriggerAchieveFactory(bullet.bulletDesroyMsg).CreateAchieves();
        if (destroyEvent != null)
            destroyEvent(bullet.bulletDesroyMsg);
    }
}
