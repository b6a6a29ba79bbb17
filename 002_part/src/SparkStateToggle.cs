using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so this component does nothing at runtime.
/// </summary>
public class SparkStateToggle : MonoBehaviour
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
