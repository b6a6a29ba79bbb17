using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Has no logic, since Start and Update are empty.
/// </summary>
public class GunSelectionText : MonoBehaviour
{

    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
