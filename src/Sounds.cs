/*
 * Keeps four public AudioSource fields and has one method per move direction that plays the
 * matching source. Other code reaches it through the static instance set in Awake.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public static Sounds instance;
    public AudioSource PlayUP;
    public AudioSource PlayDown;
    public AudioSource PlayLeft;
    public AudioSource PlayRight;

    void Awake()
    {
        instance = this;
    }

    public void PlayMoveUP()
    {
        PlayUP.Play();
    }

    public void PlayMoveDown()
    {
        PlayDown.Play();
    }

    public void PlayMoveLeft()
    {
        PlayLeft.Play();
    }

    public void PlayMoveRight()
    {
        PlayRight.Play();
    }
}
