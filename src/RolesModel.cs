using UnityEngine;

/// <summary>
/// Sits on the "3Droles" scene object and holds the six class models of the create-role screen,
/// in class order.
/// </summary>
public class RolesModel : MonoBehaviour
{
	public GameObject[] Roles;
}
