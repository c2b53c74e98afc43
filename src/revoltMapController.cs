/*
 * Spawns a copy of the given city map and keeps the new instance in thisCity; earlier instances
 * are left in place.
 */
using UnityEngine;

public class revoltMapController : MonoBehaviour
{
    [SerializeField] GameObject thisCity;
    void Start()
    {
        
    }
	
	void Update ()
    {
		
	}

    public void reloadScene(GameObject cityMap)
    {
        thisCity = Instantiate(cityMap);
    }
}
