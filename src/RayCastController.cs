/*
 * Runs a pick-up and drop-off sequence for a vehicle, using a ray cast downward each frame.
 * Hitting a "pickpoint" surface freezes the body, and three seconds later the pickup is marked
 * done. Hitting "EndPoint" after that shows pp_man2, then flags the game complete and resets the
 * flags. These steps share state through the PlayerPrefs key "pickit", three animation keys and
 * the static isParked.
 */
using System.Collections;
using UnityEngine;

public class RayCastController : MonoBehaviour
{
    RaycastHit hit;
    Ray myRay;
    public GameObject pp_man;
    public GameObject pp_man2;
    public static bool isParked;
    GameObject pickpoint;

    private void Start()
    {
        isParked = false;
        // Clearing "pickit" makes each run begin in the state where only a pickpoint hit can start
        // the sequence.
        PlayerPrefs.SetInt("pickit", 0);
        PlayerPrefs.SetInt("policeanim", 0);
        PlayerPrefs.SetInt("policeanim2", 0);
        PlayerPrefs.SetInt("prisoneranim", 0);
    }

    void Update()
    {
        // The ray is cast along the negated local up axis, below the vehicle.
        Vector3 up = transform.TransformDirection(Vector3.up);

        if (Physics.Raycast(transform.position, -up, out hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            if (hit.collider.gameObject.tag == "pickpoint")
            {
                transform.GetComponent<Rigidbody>().isKinematic = true;
                pickpoint = hit.collider.gameObject;
                if (PlayerPrefs.GetInt("pickit") == 0)
                {
                    PlayerPrefs.SetInt("policeanim", 1);
                    PlayerPrefs.SetInt("policeanim2", 1);
                    PlayerPrefs.SetInt("prisoneranim", 1);
                    // Disabling the collider stops the ray from hitting this pickpoint again, so
                    // this branch runs once while pauseit waits.
                    hit.collider.enabled = false;
                    isParked = true;
                    StartCoroutine("pauseit");
                }
            }
            if (hit.collider.gameObject.tag == "EndPoint")
            {
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                // While "pickit" is still 0, reaching EndPoint only stops the vehicle.
                if (PlayerPrefs.GetInt("pickit") == 1)
                {
                    StartCoroutine("pause_drop2");
                }
            }
        }
    }

    IEnumerator pauseit()
    {
        yield return new WaitForSeconds(3.0f);
        PlayerPrefs.SetInt("pickit", 1);
        transform.GetComponent<Rigidbody>().isKinematic = false;
        pp_man.SetActive(false);
        pickpoint.SetActive(false);
        StopCoroutine("pauseit");
    }

    IEnumerator pause_drop()
    {
        yield return new WaitForSeconds(4.0f);
        UIManager.instance.isGameCompleted = true;
        pp_man2.SetActive(false);
        PlayerPrefs.SetInt("pickit", 0);
        PlayerPrefs.SetInt("policeanim", 0);
        PlayerPrefs.SetInt("policeanim2", 0);
        PlayerPrefs.SetInt("prisoneranim", 0);
        StopCoroutine("pause_drop");
    }

    IEnumerator pause_drop2()
    {
        yield return new WaitForSeconds(2.0f);
        pp_man2.SetActive(true);
        // Chaining gives 2 seconds here plus 4 in pause_drop, so completion comes 6 seconds after
        // the drop starts.
        StartCoroutine("pause_drop");
        StopCoroutine("pause_drop2");
    }

    private void OnCollisionEnter(Collision other)
    {
        // Any collision, whatever the other object, sets gameOver.
        UIManager.instance.gameOver = true;
    }
    
}
