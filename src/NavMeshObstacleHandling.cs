/*
 * Keeps the parent's NavMeshObstacle enabled only while this renderer is visible; Start disables
 * it until visibility is reported.
 */
using UnityEngine;

public class NavMeshObstacleHandling : MonoBehaviour {

	
	private NavMeshObstacle _navmeshObstacle;

	void Start() {
		_navmeshObstacle = GetComponentInParent<NavMeshObstacle>();
		OnBecameInvisible();
	}

	void OnBecameVisible()
	{
		if(_navmeshObstacle)
			_navmeshObstacle.enabled = true;
	}
	void OnBecameInvisible()
	{
		if(_navmeshObstacle)
			_navmeshObstacle.enabled = false;
	}
}
