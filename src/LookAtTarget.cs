using UnityEngine;

/// <summary>
/// Makes a marker face the camera once the player is within minDistance; in checkpoint mode it
/// hides the marker instead.
/// </summary>
public class LookAtTarget : MonoBehaviour
{

    public GameObject cameraObject;
    private GameObject player;
    public float minDistance = 35f;

    // Use this for initialization
    void Start()
    {
        // Overwrites any Inspector value, so the radius is always 35 units.
        minDistance = 35f;
        // Needs an object tagged "Player" at Start, otherwise Update throws on every frame.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(transform.position, player.transform.position);





        //yakin bir mesafedeysek
        if (distance <= minDistance)
        {
            //eger checkpoint modunda isek oyunculara kafalarini cevirmesine gerek kalmaz, cunku yakin bir metreye geldigimiz an bir sonraki v1 i gozlerine sokacagiz.
            if (PlayerPrefs.GetInt("CheckPointMode") == 1)
            {
                // Once disabled, Update stops running, so the marker stays hidden even after the
                // player moves away.
                gameObject.SetActive(false);
            }

            // ama free ve traffic modda yakin v1 var ise oyunculara kafalarini cevirmesini soylememiz gerekli.
            else if (!IsInvoking("LookAtPlayer"))
            {
                // The IsInvoking check starts the repeat only once; after that the marker keeps
                // facing the camera every 0.1 s even out of range.
                InvokeRepeating("LookAtPlayer", 0.1f, 0.1f);
            }
        }
    }

    void LookAtPlayer()
    {
        transform.LookAt(cameraObject.transform);
    }
}
