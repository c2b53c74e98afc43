using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so this component adds no behaviour to its GameObject.
/// </summary>
public class techModificatorOut : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
