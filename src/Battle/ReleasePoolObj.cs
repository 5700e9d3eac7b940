/*
 * An empty MonoBehaviour with no members or behavior of its own.
 */
using UnityEngine;

namespace Battle
{
	public class ReleasePoolObj  :MonoBehaviour
	{
	}
}
