/*
 * Moves a log of wood. It slides left at 2 units per second while on the sawmill, and after it
 * leaves, it falls at 0.1 units per second. Touching the sawmill switches the body to Dynamic.
 * Half a second after contact ends, a coroutine marks the log as off the sawmill and switches it
 * to Kinematic, so from then on only the scripted slow descent moves it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WoodScript : MonoBehaviour
{
    bool isOnAserradero;

    Rigidbody2D woodBody;

    private float woodSpeed = 2f;
    private float woodSpeedOnRiver = 0.1f;


    private void Awake()
    {
        woodBody = GetComponent<Rigidbody2D>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Every log starts in sawmill mode, moving left.
        isOnAserradero = true;
    }

    // Update is called once per frame
    void Update()
    {
        MoveWood();
    }


    void MoveWood()
    {
        if (isOnAserradero)
        {
            Vector3 pos = transform.position;

            // Movement is set through the transform and scaled by deltaTime, so the speed stays
            // the same at any frame rate.
            pos.x -= woodSpeed * Time.deltaTime;

            transform.position = pos;
        }
        else if (!isOnAserradero)
        {
            Vector3 pos = transform.position;

            pos.y -= woodSpeedOnRiver * Time.deltaTime;

            transform.position = pos;
        }
    }

    private void OnCollisionStay2D(Collision2D target)
    {
        if (target.gameObject.CompareTag(MyTags.ASERRADERO_TAG))
        {
            // Set on every frame of contact, so the body stays Dynamic while it touches the
            // sawmill.
            woodBody.bodyType = RigidbodyType2D.Dynamic;
        }
    }

    private void OnCollisionExit2D(Collision2D target)
    {
        if (target.gameObject.CompareTag(MyTags.ASERRADERO_TAG))
        {
            // Each exit starts its own coroutine. If the log leaves several times, several delayed
            // switches can be queued.
            StartCoroutine(WoodIsOnRiver());
        }
    }

    private IEnumerator WoodIsOnRiver()
    {
        // Half a second of scaled time passes before the switch to river mode.
        yield return new WaitForSeconds(.5f);

        isOnAserradero = false;

        woodBody.bodyType = RigidbodyType2D.Kinematic;
    }
}
