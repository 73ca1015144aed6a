/*
 * Each frame, while target is set and the system is playing, moves every live particle of this
 * object's system a fraction speed (0.01 by default) of the way toward target. Play starts the
 * system and its children only when it is stopped.
 */
using UnityEngine;

public class ThunderBirdParticle : MonoBehaviour
{

    public Transform target;
    public float speed = 0.01f;
    private ParticleSystem par;
    private ParticleSystem.Particle[] arrPar;
    private int arrCount;
 
    void Awake()
    {
        par = GetComponent<ParticleSystem>();
        arrPar = new ParticleSystem.Particle[par.main.maxParticles];
    }
 
    void Update()
    {
        if (target && par && par.isPlaying)
        {
            arrCount = par.GetParticles(arrPar);
            for (int i = 0; i < arrCount; i++)
            {
                arrPar[i].position = Vector3.Lerp(arrPar[i].position, target.position, speed);
            }
            par.SetParticles(arrPar, arrCount);
        }
    }
    public void Play(){
        if(par.isStopped)
            par.Play(true);
    }
}
