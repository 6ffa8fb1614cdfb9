using UnityEngine;

public class ParticleCollision : MonoBehaviour
{
    public GameObject hitSpark;

    void OnParticleCollision(GameObject other)
    {
        // 10 points to the hit object's DamageManager, with the gun's helicopter as the killer;
        // objects without one are ignored.
        if (other.GetComponent<DamageManager>()) other.GetComponent<DamageManager>().ApplyDamage(10, transform.parent.gameObject);
        RaycastHit hit;
        // For non-players, the spark moves to where a forward ray hits within 100 units and emits
        // once.
        if (other.tag != "Player")
            if (Physics.Raycast(transform.position, transform.forward, out hit, 100.0f))
            {
                ParticleEmitter[] spark = hitSpark.GetComponentsInChildren<ParticleEmitter>();
                Debug.DrawLine(transform.position, hit.point, Color.blue);
                hitSpark.transform.position = hit.point;
                foreach (ParticleEmitter p in spark)
                {
                    p.Emit();
                }
            }
    }
}
