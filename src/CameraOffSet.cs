/*
 * Holds inspector-set data only, with no logic of its own: a position offset, a rotation and
 * winObjectOffset. They default to zero or identity.
 */
using UnityEngine;

public class CameraOffSet : MonoBehaviour
{

	#region Public Member Declarations

	public		Vector3                                         OffSet              =           Vector3.zero;
	public		Quaternion                                      Rotation            =           Quaternion.identity;
	public		Vector3                                         winObjectOffset     =           Vector3.zero;

	#endregion
}
