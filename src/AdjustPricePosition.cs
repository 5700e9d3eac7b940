using UnityEngine;

/// <summary>
/// Hides its object as soon as the scene starts.
/// </summary>
public class AdjustPricePosition : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Runs once, on the first frame, so the object stays hidden until other code activates it.
        this.gameObject.SetActive(false);
    }
}
