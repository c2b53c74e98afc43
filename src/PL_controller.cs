/*
 * Handles input for the main camera in the world view: a click raycasts into the scene to pick
 * cities or people groups, one-finger touch pans and a two-finger pinch zooms the orthographic
 * camera. It registers itself with GameController.instance in Start and reads its canBeSelected,
 * buildingMode and newLineStartCity to decide what a click does. Every frame it also raises the
 * agency's uncowerModifier and uncowerState while money or information sit below their thresholds.
 * changeMap swaps between the world and revolt maps and sets the camera angle to match.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PL_controller : MonoBehaviour
{
    public float money, information;
    public int creativity;
    public int deathCount;
    [SerializeField] GameController data;
    [SerializeField] Button regionBackB;
    public float speed;
    [SerializeField] GameObject cntrObject;
    public int techlevel;
    [SerializeField] GameObject worldMap, revoltMap;
    public float perspectiveZoomSpeed = 0.5f; 
    public float orthoZoomSpeed = 0.5f;
    bool firstHit;
    public List<HCity> connectedCity;
    void Start()
    {
        GameController.instance.player = this;
        data = GameController.instance;
        firstHit = true;
    }

    void Update()
    {
        // This runs every frame while money stays below -15, so the modifier grows by 0.5 per
        // frame, not per second.
        if (money < -15)
        {
            data.atAgency.uncowerModifier += 0.5f;
        }

        if (information < -5)
        {
            data.atAgency.uncowerState += 1;
        }

        // Pan speed follows the zoom: an orthographic size of 20 gives speed 2.
        speed = Camera.main.orthographicSize / 10;
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider != null && data.canBeSelected)
                {
                    if (hit.collider.tag == "City")
                    {
                        // The first city clicked gets force -1 and is added to connectedCity; the
                        // same click then still goes on to the building or info branch below.
                        if (firstHit)
                        {
                            GameController.instance.activateSound();
                            hit.collider.gameObject.GetComponent<HCity>().force = -1;
                            connectCityToDeepWeb(hit.collider.gameObject.GetComponent<HCity>());
                            firstHit = false;
                        }
                        if (data.buildingMode)
                        {
                            GameController.instance.activateSound();
                            // In building mode the clicked city is linked from
                            // data.newLineStartCity and added to connectedCity; the list is plain,
                            // so a city clicked again is added again.
                            hit.collider.gameObject.GetComponent<HCity>().newConnection(data.newLineStartCity);
                            connectCityToDeepWeb(hit.collider.gameObject.GetComponent<HCity>());
                        }
                        else
                        {
                            hit.collider.gameObject.GetComponent<HCity>().showInfo();
                        }
                    }
                    if (hit.collider.tag == "PeopleGroup")
                    {
                        // Colliders whose shared material is named Ignored are only logged, never
                        // selected.
                        if (hit.collider.sharedMaterial.name == "Ignored")
                        {
                            Debug.Log("IGNORED MATERIALO DETECTED");
                        }
                        else
                        {
                            hit.collider.gameObject.GetComponent<peopleGroup>().selectThis();
                        }
                    }
                }
            }
        }

        // The movement depends on how many fingers are touching the screen
        if (Input.touchCount == 1)
        {
            // One touch means we’re moving
            gameObject.transform.Translate(Input.GetTouch(0).deltaPosition * Time.deltaTime * -speed);
        }

        // Example: fingers 100 apart last frame and 80 now give deltaMagDiff 20, so with
        // orthoZoomSpeed 0.5 the size grows by 10 and the view zooms out; spreading the fingers
        // gives a negative difference and zooms in.
        if (Input.touchCount == 2)
        {
            // The first touch
            Touch firstTouch = Input.GetTouch(0);

            // The second touch
            Touch secondTouch = Input.GetTouch(1);

            // Calculating where the fingers were during the last frame
            Vector2 firstTouchPrevPos = firstTouch.position - firstTouch.deltaPosition;
            Vector2 secondTouchPrevPos = secondTouch.position - secondTouch.deltaPosition;

            // Calculating the distance between touches during the previous and this frames
            float prevTouchDeltaMag = (firstTouchPrevPos - secondTouchPrevPos).magnitude;
            float touchDeltaMag = (firstTouch.position - secondTouch.position).magnitude;

            // Calculating the difference
            float deltaMagDiff = prevTouchDeltaMag - touchDeltaMag;

            // Camera zooming
            // This if is only for Cameras with the “Orthographic” type.
            if (Camera.main.orthographic)
            {
                // Change the orthographicSize based on the change in distance between the touches
                Camera.main.orthographicSize += deltaMagDiff * orthoZoomSpeed;

                // Make sure the orthographic size never drops below zero
                Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 0.1f);
            }
        }
    }

    public void connectCityToDeepWeb(HCity city)
    {
        connectedCity.Add(city);
    }

    public void changeMap(bool revoltMode)
    {
        if (revoltMode)
        {
            // Revolt mode tilts the camera 90 degrees about x to look down on the revolt map; the
            // world view returns to the identity rotation.
            transform.rotation = Quaternion.AngleAxis(90, Vector3.right);
            worldMap.SetActive(false);
            revoltMap.SetActive(true);
        }
        else
        {
            transform.rotation = Quaternion.Euler(Vector3.zero);
            worldMap.SetActive(true);
            revoltMap.SetActive(false);
        }
    }
}
