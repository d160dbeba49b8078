/*
 * Spawns the enemy prefabs for the current level at spawn points. Awake fills spawn_Points from
 * the four region arrays in an order picked by level band. Start, which Unity runs after Awake,
 * then places the level's units. Each multiple spawn draws a random index from the first six list
 * entries and removes that point, so those draws never reuse a point and later entries move
 * forward to become candidates. The list is rebuilt only in Awake, so consumed points are not
 * restored while this component lives.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelConfigurationManager : MonoBehaviour
{
		public GameObject super_villian_thunderman;

		public GameObject super_villian_robot;
	
		public GameObject Soldier;

		public GameObject FiringRobot;
	
		public GameObject PoliceCar;
	
		/// <summary>
		/// Array copy of spawn_Points, rebuilt before every index lookup so it matches the list
		/// after earlier removals.
		/// </summary>
		private Transform[] points_array;

		/// <summary>
		/// Created fresh in Awake, so any inspector contents are replaced; each random draw shrinks
		/// it by one.
		/// </summary>
		[ReadOnlyAttribute]
		public List<Transform> spawn_Points;

		private int j;
		/// <summary>
		/// Groups of spawn transforms; AddPointsToListLevelProiortyBased decides which group comes
		/// first, and only the first six list entries can be drawn at a time.
		/// </summary>
		public Transform[] PointsRegion1;
		public Transform[] PointsRegion2;
		public Transform[] PointsRegion3;
		public Transform[] PointsRegion4;
	
		void Awake ()
		{
				// Must be filled before Start's spawning reads this list; Awake's earlier timing
				// guarantees that.
				spawn_Points = new List<Transform> ();
				AddPointsToListLevelProiortyBased ();
		}

		void Start ()
		{
				j = 0;
				InstantiateLevelData ();
		}
	
		/// <summary>
		/// Matches UserPrefs.currentLevel directly, not plus one as the band check in Awake does,
		/// and returns after the matching branch. Values with no branch, such as 0, 1, 13 or
		/// anything above 23, spawn nothing. Example: level 2 makes three random draws, two
		/// FiringRobot then one super_villian_robot, leaving spawn_Points three entries shorter.
		/// </summary>
		void InstantiateLevelData ()
		{
				if (UserPrefs.currentLevel == 2) {
						InstantiateMultipleObject (FiringRobot, spawn_Points, 2);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 1);
						return;
				}
				if (UserPrefs.currentLevel == 3) {
						InstantiateMultipleObject (FiringRobot, spawn_Points, 2);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 1);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 2);
						return;
				}
				if (UserPrefs.currentLevel == 4) {
						InstantiateMultipleObject (FiringRobot, spawn_Points, 2);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 2);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 1);
						return;
				}
		
				if (UserPrefs.currentLevel == 5) {
						InstantiateMultipleObject (Soldier, spawn_Points, 1);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 2);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 2);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 2);
						return;
				}	
				if (UserPrefs.currentLevel == 6) {
						InstantiateMultipleObject (Soldier, spawn_Points, 1);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 3);
						return;
				}
				if (UserPrefs.currentLevel == 7) {
						InstantiateMultipleObject (Soldier, spawn_Points, 3);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 2);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 2);
						return;
				}
				if (UserPrefs.currentLevel == 8) {
						InstantiateMultipleObject (Soldier, spawn_Points, 3);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 2);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 3);
						return;
				}
				if (UserPrefs.currentLevel == 9) {
						InstantiateMultipleObject (Soldier, spawn_Points, 3);
						InstantiateMultipleObject (super_villian_thunderman, spawn_Points, 1);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 3);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 2);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 1);
						return;
				}

				if (UserPrefs.currentLevel == 10) {
						InstantiateMultipleObject (FiringRobot, spawn_Points, 2);
						InstantiateMultipleObject (Soldier, spawn_Points, 3);
						InstantiateMultipleObject (super_villian_thunderman, spawn_Points, 2);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 1);
						return;
				}

				if (UserPrefs.currentLevel == 11) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						return;
				}

				if (UserPrefs.currentLevel == 12) {
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 5);
						InstantiateMultipleObject (Soldier, spawn_Points, 3);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 2);
						return;
				}

				if (UserPrefs.currentLevel == 14) {
						InstantiateMultipleObject (Soldier, spawn_Points, 3);
						InstantiateMultipleObject (super_villian_thunderman, spawn_Points, 4);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						return;
				}

				if (UserPrefs.currentLevel == 15) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 3);
						return;
				}
				if (UserPrefs.currentLevel == 16) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 5);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						return;
				}

				if (UserPrefs.currentLevel == 17) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 5);
						// Uses the fixed index 6 without removing it: after the ten draws above,
						// this is the seventh remaining entry, and it stays available to the
						// FiringRobot draws that follow.
						InstantiateSingleObject (Soldier, spawn_Points, 6);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						return;
				}
				if (UserPrefs.currentLevel == 18) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (super_villian_thunderman, spawn_Points, 8);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						return;
				}
				// Level 19 makes 21 random draws in total (5+5+5+5+1); for the last draw to still
				// have six candidates, spawn_Points must start with at least 26 points.
				if (UserPrefs.currentLevel == 19) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 5);
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 5);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 1);
						return;
				}
		
				if (UserPrefs.currentLevel == 20) {
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 5);
						InstantiateMultipleObject (Soldier, spawn_Points, 3);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 5);
						return;
				}
				if (UserPrefs.currentLevel == 21) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (super_villian_robot, spawn_Points, 3);
						InstantiateMultipleObject (Soldier, spawn_Points, 2);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 5);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 3);
						return;
				}

				if (UserPrefs.currentLevel == 22) {
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 5);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 3);
						return;
				}

				if (UserPrefs.currentLevel == 23) {
						
						InstantiateMultipleObject (Soldier, spawn_Points, 5);
						InstantiateMultipleObject (super_villian_thunderman, spawn_Points, 5);
						InstantiateMultipleObject (FiringRobot, spawn_Points, 4);
						InstantiateMultipleObject (PoliceCar, spawn_Points, 3);
						return;
				
				}

		}

		/// <summary>
		/// Places one copy of obj at the point with the given index and keeps that point in the
		/// list; the list must hold more than index entries.
		/// </summary>
		void InstantiateSingleObject (GameObject obj, List<Transform> list, int index)
		{
				points_array = list.ToArray ();
				Instantiate (obj, points_array [index].position, Quaternion.identity);

		}

		/// <summary>
		/// Repeats number times: snapshot the list, pick an index, spawn there with no rotation,
		/// then delete that point. Zero or a negative number spawns nothing. Each draw needs at
		/// least six entries left, as the index can reach 5.
		/// </summary>
		void InstantiateMultipleObject (GameObject obj, List<Transform> list, int number)
		{
				int r;
				for (int j=0; j < number; j++) {
						points_array = list.ToArray ();
						// The integer overload of Random.Range excludes the upper bound, so r is 0
						// to 5.
						r = Random.Range (0, 6);				
						Instantiate (obj, points_array [r].position, Quaternion.identity);
						// Removing shifts every later point down one place; with ten points,
						// taking index 2 moves the old index 6 into the candidate window at index
						// 5.
						list.RemoveAt (r);
				}
		}

		/// <summary>
		/// Appends the array's transforms to list in array order; an empty array adds nothing.
		/// </summary>
		void AddPointsToList (List<Transform> list, Transform[] array)
		{
				for (int i = 0; i < array.Length; i++) {
						list.Add (array [i]);
				}
		}

		void AddPointsToListLevelProiortyBased ()
		{
				// Bands use currentLevel + 1: values 0–4 give regions 1,4,2,3; 5–9 give 2,3,1,4;
				// 10–18 give 3,2,4,1; 19 and up give 4,1,3,2. Example: currentLevel 9 gives 10,
				// the second band, so region 2 points fill the front of the list and supply the
				// first draws.
				if ((UserPrefs.currentLevel + 1) <= 5) {	
						AddPointsToList (spawn_Points, PointsRegion1);
						AddPointsToList (spawn_Points, PointsRegion4);
						AddPointsToList (spawn_Points, PointsRegion2);
						AddPointsToList (spawn_Points, PointsRegion3);
				} else if ((UserPrefs.currentLevel + 1) >= 6 && (UserPrefs.currentLevel + 1) <= 10) {
						AddPointsToList (spawn_Points, PointsRegion2);
						AddPointsToList (spawn_Points, PointsRegion3);
						AddPointsToList (spawn_Points, PointsRegion1);
						AddPointsToList (spawn_Points, PointsRegion4);
				} else if ((UserPrefs.currentLevel + 1) >= 11 && (UserPrefs.currentLevel + 1) <= 19) {
						AddPointsToList (spawn_Points, PointsRegion3);
						AddPointsToList (spawn_Points, PointsRegion2);
						AddPointsToList (spawn_Points, PointsRegion4);
						AddPointsToList (spawn_Points, PointsRegion1);
				} else if ((UserPrefs.currentLevel + 1) >= 20) {
						AddPointsToList (spawn_Points, PointsRegion4);
						AddPointsToList (spawn_Points, PointsRegion1);
						AddPointsToList (spawn_Points, PointsRegion3);
						AddPointsToList (spawn_Points, PointsRegion2);
				}
				
				
		}

		
}
