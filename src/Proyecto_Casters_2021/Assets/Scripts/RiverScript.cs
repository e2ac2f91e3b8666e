/*
 * On contact, the river attacks any player that enters it. It plays a roar, creates a crocodile
 * just below and left of the river's origin, calls the player's CastorAttacked, and sets the
 * player's velocity along the river's negative right axis.
 */
using UnityEngine;

public class RiverScript : MonoBehaviour
{
    private int empuje = 20;
    public GameObject Crocodile;
    public AudioSource Audio;
    public AudioClip Rugido;

    private void OnTriggerEnter2D(Collider2D target)
    {

        if (target.CompareTag(MyTags.PLAYER_1_TAG) || target.CompareTag(MyTags.PLAYER_2_TAG))
        {
            print("Crocodile Attack");
            Audio.PlayOneShot(Rugido);

            Vector3 pos = transform.position;
            // The crocodile is placed 0.3 to the left of and 1 below the river object's position.
            pos.x = transform.position.x - 0.3f;
            pos.y = transform.position.y - 1;

            Instantiate(Crocodile, pos, Quaternion.identity);
            target.gameObject.GetComponent<CastorScript>().CastorAttacked();
            // Overwrites the player's velocity, so any speed they had before is lost. The push has
            // a magnitude of 20 and runs opposite to the river's local right direction.
            target.gameObject.GetComponent<Rigidbody2D>().velocity = -transform.right * empuje;
        }
    }
}
