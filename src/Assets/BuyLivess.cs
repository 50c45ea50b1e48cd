using UnityEngine;

/// <summary>
/// Holds no state, and both Unity callbacks have empty bodies.
/// </summary>
public class BuyLivess : MonoBehaviour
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
