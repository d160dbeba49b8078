using UnityEngine;

public static class UtilityFunctions
{
	/// <summary>
	/// Turns self toward target by turnSpeed per second (a Slerp factor), so a small turnSpeed turns
	/// slowly.
	/// </summary>
	public static void lookAtTarget (Transform self, Transform target, float turnSpeed)
	{
		Vector3 direction = target.position - self.position;
		if (direction == Vector3.zero)
			return;
		self.rotation = Quaternion.Slerp (self.rotation, Quaternion.LookRotation (direction), turnSpeed * Time.deltaTime);
	}
}
