/*
 * Steps an Animation component through the clips in anim, one clip for each call to the public
 * Next or Back methods. Each call registers the chosen clip under its own name, plays it on loop
 * and shows that name in DisplayText. The two methods share currentValue, which after Next points
 * one past the clip now playing. Start caches the Animation, so it has to run before either method
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;


public class DemoScene : MonoBehaviour
{

    public AnimationClip[] anim;
    public AnimationClip Allanim;
    int currentValue = 0;
    string animName;
    Animation animat;
    public Text DisplayText;
    // Use this for initialization
    void Start()
    {
        animat = GetComponent<Animation>();

    }

    public void Next()
    {
        // currentValue wraps once it equals anim.Length. With 3 clips, after clip 2 plays the
        // value is 3, so the next call plays clip 0 and leaves the value at 1.
        if (currentValue < anim.Length)
        {
            print(anim.Length);
            print(currentValue);

            animName = anim[currentValue].name;
            animat.AddClip(anim[currentValue], animName);
            animat.Play(animName);
            currentValue++;
            animat.wrapMode = WrapMode.Loop;
            DisplayText.text = animName;
        }
        else if (currentValue == anim.Length)
        {
            currentValue = 0;
            animName = anim[currentValue].name;
            animat.AddClip(anim[currentValue], animName);
            animat.Play(animName);
            currentValue++;
            animat.wrapMode = WrapMode.Loop;
            DisplayText.text = animName;
        }
    }
    public void Back()
    {
        // With 3 clips and currentValue 2, (2 + 6 - 2) % 3 plays clip 0; the added 2 * anim.Length
        // keeps the sum non-negative when currentValue is 0 or 1.
        if (currentValue >= 0)
        {
            // Back plays the clip before the one now showing, two below the index, then steps the
            // index down.
            animName = anim[(currentValue + anim.Length * 2 - 2) % anim.Length].name;
            animat.AddClip(anim[(currentValue + anim.Length * 2 - 2) % anim.Length], animName);
            animat.Play(animName);
            if (currentValue > 0)
            {
                currentValue--;
            }
            else if (currentValue == 0)
            {
                // With 3 clips and a value of 0, clip 1 plays and the value becomes 2, which is
                // again one past the clip now showing.
                currentValue = anim.Length - 1;
            }
            animat.wrapMode = WrapMode.Loop;
            DisplayText.text = animName;
        }
    }
}
