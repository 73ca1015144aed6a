using UnityEngine;

public class AnimationObstacle : Obstacle
{
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        // Set after base.Start so this value overrides whatever the base sets.
        damage = 2;
    }

    // Update is called once per frame
    protected override void Update()
    {
       
    }

    
}
