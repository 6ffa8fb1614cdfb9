using UnityEngine;

public class ParticleCollision : MonoBehaviour
{
    public GameObject hitSpark;

    void OnParticleCollision(GameObject other)
    {
        // Sends 10 to any receiver with this exact method name; objects without one are ignored.
        other.SendMessage("AppyDamage", 10, SendMessageOptions.DontRequireReceiver);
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
