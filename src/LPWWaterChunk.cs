/*
 * MonoBehaviour that declares an explicit public parameterless constructor with an empty body and
 * no other members.
 */
using UnityEngine;

using UnityEngine.Rendering;
using UnityEngine.Experimental.Rendering;

public class LPWWaterChunk : MonoBehaviour
{
    
    public LPWWaterChunk()
    {

    }

 
}
