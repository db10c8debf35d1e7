/*
 * Component whose only state is the public integer hurt; it has no behaviour.
 */
using UnityEngine;

public class DialogSTSP20 : MonoBehaviour
{
	public int hurt;
}
