/*
 * Ends the level when an object whose tag equals the Tag field either collides with this object or
 * enters its trigger. It calls levelComplete on the GameManager found at Start, and ignores all
 * other objects.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour
{

    GameManager mGameManager;
    public string Tag;
    // Use this for initialization
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the CollsionEnter" + col.gameObject.name);
            mGameManager.levelComplete();
        }
        else
        {
            return;
        }

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the triggerEnter" + col.gameObject.name);
            mGameManager.levelComplete();
        }
        else
        {
            return;
        }

    }

}
