/*
 * At start, picks one clip from animList at random, plays it, and gives it a random speed between
 * minSpeed and maxSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class SM_animRandomizer : MonoBehaviour
{
    public AnimationClip[] animList;
    public AnimationClip actualAnim;
    public float minSpeed;
    public float maxSpeed;

    public SM_animRandomizer()
    {
        minSpeed = 0.7f;
        maxSpeed = 1.5f;
    }

    public virtual void Start()
    {
        // Both arguments are ints, so Range excludes the upper bound and returns 0 to Length-1;
        // animList must hold at least one clip.
        float randomNumber = Mathf.Round(UnityEngine.Random.Range(0, animList.Length));
        actualAnim = animList[((int)randomNumber)];
        animation.Play(actualAnim.name);
        animation[actualAnim.name].speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
    }
}
