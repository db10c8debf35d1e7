/*
 * Component whose only state is the public integer hurt; it has no behaviour.
 */
using UnityEngine;

public class DialogSTSP07 : MonoBehaviour
{
	public int hurt;
}
