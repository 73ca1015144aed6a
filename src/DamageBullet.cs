using UnityEngine;
public class DamageBullet:Bullet
{
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        // Assigned after base.Start so these values replace the base defaults.
        damage = 2;
        bulletSpeed = 26;
        // Marks this bullet's destroy message as coming from a tool bullet.
        bulletDesroyMsg.toolBullet = true;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        // Ends the bullet once its speed drops below 1.
        if (bulletSpeed <1)
        {
            SendDestroyMsg(); 
        }
    }
}
