/*
 * Animates one randomly chosen child at a time: it grows toward full size, then shrinks, and then
 * the next random child takes over.
 */
using UnityEngine;

public class ShineEffect : MonoBehaviour
{
    Transform[] objs;
    void Start()
    {
        objs = new Transform[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            objs[i] = transform.GetChild(i);
        }
        NextTarget();

    }
    int currentIndex;
    float Speed;
    Vector3 scaleLerp=Vector3.one;

    void Update()
    {
        float dist = Vector3.Distance(objs[currentIndex].localScale, scaleLerp);
        // Within 0.5 of the target, the phase changes: a grow turns into a faster shrink, and a
        // finished shrink moves on to a new child.
        if (dist > 0.5f)
        {
            objs[currentIndex].localScale = Vector3.Lerp(objs[currentIndex].localScale, scaleLerp, Time.deltaTime * Speed * 0.5f);

        }

        else
        {
            if (scaleLerp == Vector3.zero)
                NextTarget();
            else
            {
                scaleLerp = Vector3.zero;  
                Speed = Random.Range(5f, 10f);
            }

        }
    }

    public void NextTarget()
    {
        // On the first call currentIndex is 0, so child 0 gets hidden.
        objs[currentIndex].gameObject.SetActive(false);
        int _currentIndex = Random.Range(0, objs.Length);
        // Draws again until the index differs, so two or more children are needed for this to
        // finish.
        while (_currentIndex == currentIndex)
        {
            _currentIndex = Random.Range(0, objs.Length);

        }
        currentIndex = _currentIndex;
        scaleLerp = Vector3.one;
        Speed = Random.Range(2f, 5f);

        objs[currentIndex].localScale = Vector3.one*Random.Range(0.3f,0.7f);
        objs[currentIndex].gameObject.SetActive(true);
    }

    
}
