/*
 * MonoBehaviour whose only method, RefMethods, has an empty body and does nothing.
 */
using UnityEngine;

public class AOTGenericReferences : MonoBehaviour
{
    public void RefMethods()
    {
    }
}
