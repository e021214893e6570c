/*
 * Spawns and grows the end-of-level portal. Show loads the WhitePortal prefab from Resources and
 * places it relative to the player from CubeMover. A coroutine then scales it from zero up toward
 * 6 and finally plays the AudioSource that Start found on this object. The static instance is how
 * EndLevelChecker reaches it.
 */
using UnityEngine;
using System.Collections;

public class EndLevelPortal : MonoBehaviour
{
    GameObject portaGameObject = null;
    public static EndLevelPortal instance;


    float scaleSpeed = 1f;


    AudioSource waitSound = null;

    void Awake()
    {
        instance = this;    
    }

    public void Show()
    {
        InstancePortal();

        if (!portaGameObject)
        {
            return;    
        }

        StartCoroutine(AnimatePortal());
    }

    void InstancePortal()
    {
        if (!Resources.Load("WhitePortal"))
        {
            Debug.LogError("Resources.Load(\"WhitePortal\") == null");
            return;    
        }

        // The portal is created even when CubeMover is missing below; it then keeps the prefab's
        // default position and Show still animates it.
        portaGameObject = Instantiate(Resources.Load("WhitePortal", typeof(GameObject))) as GameObject;


        if (!CubeMover.instance)
        {
            Debug.LogError("CubeMover == null");
            return;    
        }

        Transform playerTrans = CubeMover.instance.GetPlayerTransform();
        Vector3 playerPos = playerTrans.position;

        // instance portal 
        portaGameObject.transform.position = playerPos;


        // y to bottom of portal
        portaGameObject.transform.Translate(new Vector3(0f, portaGameObject.transform.localScale.y / 2f, 5));
        // These two Translate calls lift the portal by half its own scale height and push it 5
        // forward, then drop it by half the player's height, all along the portal's local axes.
        // For example, a portal y scale of 2 and a player y scale of 1 give a net rise of 0.5.
        portaGameObject.transform.Translate(new Vector3(0f, (-playerTrans.localScale.y / 2f), 0f));
    }


    IEnumerator AnimatePortal()
    {
        if (portaGameObject == null)
        {
            Debug.LogError("cant ab=nimate portal not exist");  
            yield return null;    
        }


        portaGameObject.transform.localScale = Vector3.zero;

        float oldScale = 6;
        float beginScale = 0;


        while (beginScale < oldScale)
        {
            // Lerping toward 6.5 rather than 6 lets beginScale actually pass 6, so the loop ends.
            // At 60 fps with speed 1, each frame closes about 1/60 of the remaining gap.
            beginScale = Mathf.Lerp(beginScale, oldScale + 0.5f, Time.deltaTime * scaleSpeed);
            portaGameObject.transform.localScale = new Vector3(beginScale, beginScale, beginScale);
            yield return null;
        }

        PlaywaitSound();
    }

    private void PlaywaitSound()
    {
        if (!waitSound)
        {
            Debug.LogError("wait sound == NULL");
            return;    
        }

        waitSound.Play();    
    }


	// Use this for initialization
	void Start () 
    {
        // If this object has no AudioSource, waitSound stays null and PlaywaitSound only logs an
        // error.
        waitSound = transform.GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () 
    {

	}
}
