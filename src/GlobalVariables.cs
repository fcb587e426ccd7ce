using UnityEngine;

/// <summary>
/// The build's settings, on the object "_KC Global Variable - do not destroy". The ad adapter picks the
/// store's banner id when global_app_build_id names amazon or samsung.
/// </summary>
public class GlobalVariables : MonoBehaviour
{

	#region Public Member Declarations

	public	string				global_app_build_id;

	#endregion
}
