/*
 * Destroys this object after its particle system's duration plus start lifetime.
 */
using UnityEngine;

public class AutoDestroyParticle : BaseMonoBehaviour
{
    protected override void Start()
    {
        var ps = gameObject.GetComponent<ParticleSystem>();
        Destroy(gameObject, ps.duration + ps.startLifetime);
    }
}
